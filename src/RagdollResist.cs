/*
 * Pins this object to its starting local position, reapplying it after every frame's updates.
 */
using UnityEngine;

public class RagdollResist : MonoBehaviour {

   public Vector3 startPos;
	// Use this for initialization
	void Start () {
      startPos = this.transform.localPosition;
    }
    public void LateUpdate()
    {
        transform.localPosition = startPos;
       
    }
}
