/*
 * Declares a component whose Update runs every frame and does nothing.
 */
using UnityEngine;

public class cameraCrash : MonoBehaviour {
	
	void Update () {
	}
}
