using UnityEngine;

public class Controller : MonoBehaviour {
    public float xAxis;
    public float yAxis;

    // Update is called once per frame
    void Update () {
        xAxis = Input.GetAxis("Horizontal");
        yAxis = Input.GetAxis("Vertical");
    }
}
