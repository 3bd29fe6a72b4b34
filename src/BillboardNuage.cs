/*
 * Turns this object each frame so its forward axis points at target.
 */
using UnityEngine;

public class BillboardNuage : MonoBehaviour {
	
	public Transform target;
	
	public virtual void Update () {
		transform.LookAt(target);
	
	}
}
