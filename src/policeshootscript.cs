/*
 * Has no members; Scenes adds it to officer figures.
 */
using UnityEngine;

public class policeshootscript : MonoBehaviour {
}
