/*
 * Moves this character along its own facing while the tagged Player is within 5 units, playing its
 * run animation, or at least 50 units away, playing its walk animation; in between it stays put.
 */
using UnityEngine;

public class EnemyRun : MonoBehaviour {
    public Transform Player;
    public float val;
    public Rigidbody rb;
    public float run_Speed = 1f;

    // Use this for initialization
    void Start()
    {

        // Start needs an object tagged Player to exist, because Update reads Player.position every
        // frame.
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        GetComponent<Animator>().Play("HumanoidWalk");
        transform.position += transform.forward * Time.deltaTime * run_Speed;
        rb = Player.GetComponent<Rigidbody>();
     

    }

    // Update is called once per frame
    void Update()
    {
       // Example: at a distance of 20 neither branch matches, so the character neither moves nor
       // changes animation that frame.
       val= Vector3.Distance(transform.position, Player.position);
        if (val<= 5f )
        {
            transform.position += transform.forward * Time.deltaTime * run_Speed;
            gameObject.GetComponent<Animator>().Play("HumanoidRun");
        }
        else if (val >= 50)
        {
            GetComponent<Animator>().Play("HumanoidWalk");
            transform.position += transform.forward * Time.deltaTime * run_Speed;
        }


    }


}
