/*
 * Holds player state only: life, animator, flight flags, aim transform and camera.
 */
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour {
    // The health bar shows life / 100.
    public float life = 100;
    public Animator playerAnimator;
    public bool flynow;
    public bool flyend;
    public Transform cam;
    public CameraBehaviour cameraBehaviour;
}
