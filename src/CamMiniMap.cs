/*
 * Keeps this camera above the helicopter's x and z at a fixed height of -6800.
 */
using UnityEngine;

public class CamMiniMap : MonoBehaviour {
	public GameObject helico;
	
	public virtual void Update () {
		// Vector3 is a struct, so each axis edit is copied, changed and assigned back.
		Vector3 x = camera.transform.position;
		x.x = helico.transform.position.x;
		camera.transform.position = x;
		Vector3 z = camera.transform.position;
		z.y = -6800;
		camera.transform.position = z;
		Vector3 y = camera.transform.position;
		y.z = helico.transform.position.z;
		camera.transform.position = y;
	}
}
