/*
 * Makes a pedestrian chase and attack the tagged Player. Farther than 3 units, it faces the player
 * and walks forward. Within 1.5 units, it turns toward the player, plays its attack and removes at
 * most one life point per 1.1 s. Meanwhile the goat's reaction and the camera's maxDistance depend
 * on whether the player holds still. Between 1.5 and 3 units, or once the player is dead, it walks
 * straight ahead. A vehicle collision swaps it for a ragdoll prefab chosen by its tag.
 */
using UnityEngine;

public class Rotate_Round : MonoBehaviour {
    public Transform Player;
	public GameObject goat;
    public PlayerBehaviour pbb;
    public float val;
    public bool active;
    public GameObject ragdollobject;
    public GameObject[] ragdoll;
    public Rigidbody rb;
    public bool hey;
    public float Attack_Speed = 1.5f;
    // Use this for initialization
    void Start () {
		// goat is the object named Animator, whose Animator plays react below.
		goat = GameObject.Find ("Animator");
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        GetComponent<Animator>().Play("HumanoidWalk");
            transform.position += transform.forward * Time.deltaTime * Attack_Speed;
        rb = Player.GetComponent<Rigidbody>();
       
        
    }
   
	// Update is called once per frame
	void Update ()
    {
        // Reads InGameUIScript.ingameuis, so that script's Start must have run first.
        if (Vector3.Distance(Player.position, transform.position) > 3 && !InGameUIScript.ingameuis.lifedead)
        {
            transform.LookAt(Player);
            GetComponent<Animator>().Play("HumanoidWalk");
            transform.position += transform.forward * Time.deltaTime * Attack_Speed;
        }
        else if (Vector3.Distance(transform.position, Player.position) <=1.5f && !InGameUIScript.ingameuis.lifedead)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Player.position - transform.position), Attack_Speed * Time.deltaTime);
            gameObject.GetComponent<Animator>().Play("attack");

           

            // hey gates damage: the first in-range frame removes one point, and HeyCheck clears
            // the flag 1.1 s later.
            if (!hey)
            {
                hey = true;
                if(Player.GetComponent<PlayerBehaviour>().life>0)
                {
                    Player.GetComponent<PlayerBehaviour>().life--;
                }
               
                Invoke("HeyCheck", 1.1f);
            }
         
            // Both Controller axes within ±0.1 count as the player standing still.
            if (Player.GetComponent<Controller>().xAxis < 0.1f && Player.GetComponent<Controller>().yAxis < 0.1f && Player.GetComponent<Controller>().xAxis > -0.1f && Player.GetComponent<Controller>().yAxis > -0.1f)
            {

                // Outside the goat's own attack state it plays react and the camera distance
                // becomes 4; during that attack it stays at 1.5.
                if (!goat.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("attack"))
                {

                        goat.GetComponent<Animator>().Play("react");
                        Player.GetComponent<CameraBehaviour>().maxDistance = 4;

                }
                else
                {
                    Player.GetComponent<CameraBehaviour>().maxDistance = 1.5f;
                }

            }
            else
            {
                Player.GetComponent<CameraBehaviour>().maxDistance = 1.5f;
            }


        }
        else
        {
            GetComponent<Animator>().Play("HumanoidWalk");
            transform.position += transform.forward * Time.deltaTime * Attack_Speed;

            active = true;
        }



        

    }
  
    /// <summary>
    /// Clears active and schedules attack by name 0.1 s later.
    /// </summary>
    public void deactive()
    {
        if (active)
        {

            active = false;
        }
        Invoke("attack", 0.1f);

    }
    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Player")
        {
            val = 6;
        }
        else
        {
            if (other.gameObject.tag == "MovingVehicle" || other.gameObject.tag == "yellow" || other.gameObject.tag == "black" || other.gameObject.tag == "red")
            {
                // The ragdoll appears one unit higher with this rotation; tag 2 only deactivates
                // this object, while tag 5 also destroys it.
                if (gameObject.tag == "2")
                {
                    gameObject.SetActive(false);
                    ragdollobject = Instantiate(ragdoll[0], new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, gameObject.transform.position.z), gameObject.transform.rotation);
                }
                else if (gameObject.tag == "5")
                {
                    gameObject.SetActive(false);
                    ragdollobject = Instantiate(ragdoll[1], new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+1, gameObject.transform.position.z), gameObject.transform.rotation);
                    Destroy(gameObject);
                }


            }
        }
    }

    public void HeyCheck()
    {
        // Re-arms damage for the next hit.
        hey = false;
    }
}
