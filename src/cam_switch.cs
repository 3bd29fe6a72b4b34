/*
 * Each frame Update calls ChangerCamera, which mirrors GUI_speed.vueOnboard. Onboard enables
 * camera2 and the cockpit renderer and hides helico; otherwise it does the reverse. startCamera
 * records 2 or 1.
 */
using UnityEngine;

public class cam_switch : MonoBehaviour {
	
	public Camera camera1;
	public Camera camera2;
	public GameObject helico; 
	public GameObject cockpit;
	public int startCamera = 1; // desctive/active la cam
	
	void Start () {
		helico.renderer.enabled = true;
		cockpit.renderer.enabled = false;
		camera1.enabled = true;
		camera2.enabled = false;
		startCamera= 1;
	}
	
	// bouton
	public void ChangerCamera(){
		if(GUI_speed.vueOnboard == true)
		{
			startCamera= 2;
			camera1.enabled = false;
			camera2.enabled = true;
			helico.renderer.enabled = false;
			cockpit.renderer.enabled = true;
		}
		else if (GUI_speed.vueOnboard == false)
		{
			startCamera= 1;
			camera1.enabled = true;
			camera2.enabled = false;
			helico.renderer.enabled = true;
			cockpit.renderer.enabled = false;
		}
	}
	//touche cam
	void Update(){
		ChangerCamera();	
	}
}
