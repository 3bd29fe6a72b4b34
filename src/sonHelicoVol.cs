using UnityEngine;

public class sonHelicoVol : MonoBehaviour {
	
	
	// Gestion des sons
	public AudioClip helicoSound;
	/// <summary>
	/// Reset to 0 on every scene start.
	/// </summary>
	public static uint decolOk;
	
	// Use this for initialization
	void Start () {
		decolOk = 0;
		audio.clip = helicoSound;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
