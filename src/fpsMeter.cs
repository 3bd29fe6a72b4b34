using System;
using UnityEngine;

[Serializable]
public class fpsMeter : MonoBehaviour
{
	//The more you increase this, the slower the FPS counter is updated
	public float updateInterval = 0.5f;
	
	//I keep this private as there is no need to access it outside this script.
	private double lastInterval; // Last interval end time
	private int frames = 0; // Frames over current interval
	private float fps; // The current FPS

	public void  Start(){
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public void OnGUI (){
		GUI.Label(new Rect(0, 0, 50, 50),""+fps.ToString("f2"));
	}
	
	public void Update(){
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		// Real time, so the reading is unaffected by Time.timeScale or pause.
		if( timeNow > lastInterval + updateInterval )
		{
			// For example, 30 frames over 0.5 seconds gives 60 fps.
			fps = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
