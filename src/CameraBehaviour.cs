/*
 * Holds one camera distance, 2 unless set; the status line prints it.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour {
    public float maxDistance = 2f;
}
