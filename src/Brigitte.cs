/*
 * Plays voice clips requested through static codes on Triggers, one at a time, and holds
 * animationDeclench.varParle true while a clip plays so that class draws its speaking icon.
 */
using UnityEngine;

public class Brigitte : MonoBehaviour {
	
	public AudioClip soundBrigitte1;
	public AudioClip soundBrigitte2;
	public AudioClip soundBrigitte4;
	public AudioClip soundBrigitte5;
	public AudioClip soundManager3;
	
	public virtual void Update ()
	{	
        bool vrai = true;
		bool faux = false;
		// A request is consumed only while the source is silent, and the code is reset to 0 so it
		// plays once; a code set mid-clip, such as brigitteSon 2, stays pending and starts on a
		// later idle frame.
		if (Triggers.managerSon == 3 && !audio.isPlaying)
		{
			Triggers.managerSon = 0;
			animationDeclench.varParle = vrai;
			audio.clip = soundManager3;
			audio.loop = false;
			audio.Play();
		}
		
		
		if (Triggers.brigitteSon == 1 && !audio.isPlaying)
		{
			Triggers.brigitteSon = 0;
			animationDeclench.varParle = vrai;
			audio.clip = soundBrigitte1;
			audio.loop = false;
			audio.Play();
		}
		
		if (Triggers.brigitteSon == 2 && !audio.isPlaying)
		{
			Triggers.brigitteSon = 0;
			animationDeclench.varParle = vrai;
			audio.clip = soundBrigitte2;
			audio.loop = false;
			audio.Play();
		}
		
		if (Triggers.brigitteSon == 4 && !audio.isPlaying)
		{
			Triggers.brigitteSon = 0;
			animationDeclench.varParle = vrai;
			audio.clip = soundBrigitte4;
			audio.loop = false;
			audio.Play();
		}
		
		if (Triggers.brigitteSon == 5 && !audio.isPlaying)
		{
			Triggers.brigitteSon = 0;
			animationDeclench.varParle = vrai;
			audio.clip = soundBrigitte5;
			audio.loop = false;
			audio.Play();
		}
		// Clears the speaking flag once the source falls silent, whichever clip ran.
		if (!audio.isPlaying) {
			animationDeclench.varParle = faux;
		}
	}
	
}
