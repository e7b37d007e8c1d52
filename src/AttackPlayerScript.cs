using UnityEngine;

public class AttackPlayerScript : MonoBehaviour {
    public GameObject aiChar;    //the AI character object

    #region TriggerAiFunctions
    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
        
    }
    /// <summary>
    /// A player entering this trigger makes aiChar play "attack", so aiChar needs an Animator.
    /// </summary>
    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("hih");
           aiChar.GetComponent<Animator>().Play("attack");
        }
    }
    #endregion
}
