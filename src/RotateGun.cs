/*
 * Spins this object around its y axis with a constant idle spin plus a drag spin set by horizontal
 * pointer movement. The drag offset is measured in viewport units and eased toward its current
 * value.
 */
using UnityEngine;

public class RotateGun : MonoBehaviour {


    public bool Scroller = false;

    public Vector3 IniialValue = new Vector3(0 ,0 ,0);
    public Vector3 DiffValue = new Vector3(0 ,0 ,0);
    int i;

    void Update ()
    {
        print("Hola");
        if(Input.GetMouseButtonDown(0))
        {
            // Presses in the bottom sixth, e.g. below y=180 on a 1080-pixel screen, don't start a
            // drag.
            if(Input.mousePosition.y > Screen.height/6f)
            {
                IniialValue = ConvertToViewport(Input.mousePosition);
                Scroller = true;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            Scroller = false;
        }

        if(Scroller)
        {
            // DiffValue eases toward the offset at rate 3.5 and keeps its value after release, so
            // that spin goes on until the next drag.
            DiffValue = Vector3.Lerp(DiffValue, ConvertToViewport(Input.mousePosition)-IniialValue, Time.deltaTime * 3.5f);
            
        }
        if(!Scroller)
        {
            
            gameObject.transform.Rotate(0,10 * Time.deltaTime, 0);
        }
        // Example: a held offset of 0.1 screen widths turns the object 100 degrees per second.
        gameObject.transform.Rotate(0,-DiffValue.x * Time.deltaTime * 1000, 0);

    }

    private Vector3 ConvertToViewport(Vector3 MousePos)
    {
        return new Vector3(MousePos.x/Screen.width , MousePos.y/Screen.height,0);
    }

    void FixedUpdate()
    {
        // Adds one degree per physics step on top of the frame-based turning.
        gameObject.transform.Rotate(0,1,0);
    }
}
