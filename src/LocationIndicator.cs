/*
 * Logs which of four location zones this trigger is, chosen by its own tag, on every physics step
 * while any collider stays inside it.
 */
using UnityEngine;
public class LocationIndicator : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerStay(Collider col1)
    {

        // The staying collider isn't checked, so any object inside triggers the message; a tag
        // outside the four logs nothing.
        if (this.tag == "location1")
        {
            Debug.Log("yes he is here at location1");
        }
        else if (this.tag == "location2")
        {
            Debug.Log("yes he is here at location2");
        }
        else if (this.tag == "location3")
        {
            Debug.Log("yes he is here at location3");
        }
        else if (this.tag == "location4")
        {
            Debug.Log("yes he is here at location4");
        }

    }

}
