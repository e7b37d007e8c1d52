/*
 * Holds one rotate flag; Scenes adds it to police cars.
 */
using UnityEngine;

public class polisechasescript : MonoBehaviour {
    public bool rotate;
}
