/*
 * Raises a static flag when an object tagged "mouton" hits this object.
 */
using UnityEngine;

public class DebriefSpecial : MonoBehaviour {

    public static bool finSpec;

    public virtual void Start() {
        // Static fields outlive scene reloads, so the flag is cleared per start.
        finSpec = false;
    }

	public virtual void OnCollisionEnter(Collision mouton) {
        if (mouton.gameObject.tag == "mouton") finSpec = true;
    }
		
}
