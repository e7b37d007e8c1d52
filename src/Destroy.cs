/*
 * Detaches each object listed in stuff from its parent once at start, moving it to the scene root.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{

    //Variables
    public GameObject[] stuff;


    void Start()
    {
        for (int i = 0; i < stuff.Length; i++)
        {
            stuff[i].transform.parent = null;
        }
    }

    void Update()
    {

    }

}
