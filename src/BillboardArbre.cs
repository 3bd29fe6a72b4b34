/*
 * Turns this object each frame to face target, keeping world up upward.
 */
using UnityEngine;

public class BillboardArbre : MonoBehaviour {
	
	public Transform target;
	
	public virtual void Update () {
		transform.LookAt(target,Vector3.up);
	
	}
}
