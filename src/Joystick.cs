using UnityEngine;

/// <summary>
/// On-screen touch joystick on the GUITexture that JoystickGUI places; the mouse stands for the touch.
/// </summary>
public class Joystick : MonoBehaviour {

	/// <summary>
	/// The press's offset from the texture's centre, each axis from -1 to 1; zero while nothing presses it.
	/// </summary>
	public static Vector2 position;

	public virtual void Update () {
		Rect zone = guiTexture.pixelInset;
		Vector3 touche = Input.mousePosition;
		position = Vector2.zero;
		if (Input.GetMouseButton(0) && zone.Contains(new Vector2(touche.x, touche.y)))
		{
			position.x = (touche.x - zone.x) / zone.width * 2 - 1;
			position.y = (touche.y - zone.y) / zone.height * 2 - 1;
		}
	}
}
