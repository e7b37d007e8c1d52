using UnityEngine;

public class Rotategameobject : MonoBehaviour {
    public GameObject indicator;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Copies this object's world position and rotation to indicator every frame, so indicator
        // must be assigned.
        indicator.transform.position = this.transform.position;
        indicator.transform.rotation = this.transform.rotation;
    }
}
