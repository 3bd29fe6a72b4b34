//TOUCH CONTROLLER SCRIPT///
using UnityEngine;

[RequireComponent(typeof(GUITexture))]

public class JoystickGUI : MonoBehaviour {
	
	public GUITexture guiFond;
	
	private Rect defaultRect2;
	
	public virtual void Start () {
		guiTexture.gameObject.active = true;
		guiFond = GetComponent<GUITexture>();
		// With the transform at zero, pixelInset is measured in screen pixels from the bottom-left
		// corner.
		transform.position = Vector3.zero;

		defaultRect2 = guiFond.pixelInset;
        
		// Sets x to 235 pixels left of the right edge, so a 1280-wide screen gives 1045.
		defaultRect2.x = Screen.width-235;
		defaultRect2.y = 563;
		guiFond.pixelInset = defaultRect2;
     }

	public virtual void Update () {
		bool vrai = true;
		// Nothing here shows it again once debriefing starts.
		if (ArriveeDebriefing.dansDebriefing==vrai) {
			guiTexture.gameObject.active = false;
		}
	}
}
