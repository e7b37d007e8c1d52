using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]
public class Smooth : MonoBehaviour
{
    
    public Transform target;
    public GameObject cam;
    public float y;

    // The distance in the x-z plane to the target
    public float distance = 10.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;
 
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    void start()
    {
        
    }
    void Update()
    {
       

       
       





    }
    /// <summary>
    /// Runs in LateUpdate so the target has finished moving this frame before the camera follows.
    /// </summary>
    void LateUpdate()
    {

        // Early out if we don't have a target

        if (!target) return;
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // Yaw and height are damped separately with factor damping*deltaTime. For example, 2*0.016
        // = 0.032 closes about 3% of the gap per frame.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
       



        
        

       
        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Places the camera distance units behind the target along the damped yaw only, so the
        // target's pitch and roll are ignored.
        transform.position -= currentRotation * Vector3.forward * distance;
        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        // Always look at the target
        transform.LookAt(target);


    }
}
