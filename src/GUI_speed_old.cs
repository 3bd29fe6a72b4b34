/*
 * Each GUI pass lets a vertical slider, from vmax at the top to 1 at the bottom, set the shared
 * static android_helico2.sliderSpeed, and shows the current and chosen speeds in km/h.
 */
using UnityEngine;

[System.Serializable]
public class GUI_speed_old : MonoBehaviour {
	
	void OnGUI() {
		android_helico2.sliderSpeed = GUI.VerticalSlider (new Rect(Screen.width - 20 , Screen.height - 120 , 200, 100), android_helico2.sliderSpeed, android_helico2.vmax, 1);
		GUI.Box(new Rect(Screen.width - 200, 0 , 200, 80),Mathf.Round(android_helico2.currentSpeed*3.6f)+" KM/H\n"+Mathf.Round(android_helico2.sliderSpeed*3.6f));
	}
}
