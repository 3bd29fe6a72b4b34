using UnityEngine;

[System.Serializable]
public class SonOB : MonoBehaviour {
	
	public AudioClip soundOBStart;
	public AudioClip soundOB;
	/// <summary>
	/// Pausing sets it to 0. At either 0 or 1, a stopped source switches to the looping soundOB.
	/// </summary>
	public uint flag;
	// Use this for initialization
	void Start () {
		flag = 0;
		audio.clip = soundOBStart;
		audio.loop = false;
		audio.Play();//joue le son OB au début de la mission
	}
	
	// Update is called once per frame
	void Update () {
		bool etatJeu = true;
		if(ArriveeDebriefing.finMission == etatJeu) audio.Stop();//arrete le son quand mission terminé
		if(audio.isPlaying)//si le son joue (OB Start) on baisse le volume
		{
			if(GUI_speed.vueOnboard) audio.volume = 0.6f;
			else audio.volume = 0f;
		}
		else if(audio.isPlaying == false && flag == 1 && ArriveeDebriefing.finMission == false)//sinon (fin OB start) on joue le son qui doit être en boucle
		{
			print("CHANGEMENT DE SON");
			audio.clip = soundOB;
			audio.loop = true;
			audio.Play();
		}
		
		// A paused source is not playing, so once the pause ends the branch below restarts soundOB
		// from the beginning.
		if(d.enPause == etatJeu)//gestion pause
		{
			AudioListener.pause = true;;
			audio.Pause();
			flag = 0;
		}
		else if(audio.isPlaying == false && flag == 0 && ArriveeDebriefing.finMission == false)//sinon (fin OB start) on joue le son qui doit être en boucle
		{
			print("CHANGEMENT DE SON");
			audio.clip = soundOB;
			audio.loop = true;
			audio.Play();
		}
	}
}
