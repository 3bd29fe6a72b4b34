/*
 * Plays one-shot sounds requested through the static flagEI: 1, 2 and 3 pick the approach, inside
 * and exit clips, and 4 picks an arrival clip chosen by DebriefSpecial.finSpec.
 */
using UnityEngine;

public class sonsEI : MonoBehaviour {
	
	public AudioClip approcheEiSound;
	public AudioClip dansEiSound;
	public AudioClip sortieEiSound;
	public AudioClip arriveeSound;
	public AudioClip arriveeSoundSpec;
	
	public static uint flagEI;
	public static bool clicInterface;
	
	void Start () {
		flagEI = 0;
		clicInterface = false;
	}
	
	void Update () {
		
		if(flagEI == 1)
		{
			// Each request clears the flag before playing, so it is served once.
			flagEI = 0;
			audio.clip = approcheEiSound;
			audio.loop = false;
			audio.Play();
		}
		
		if(flagEI == 2)
		{
			flagEI = 0;
			
			audio.clip = dansEiSound;
			audio.loop = false;
			audio.Play();
		}
		
		if(flagEI == 3)
		{
			flagEI = 0;
			
			audio.clip = sortieEiSound;
			audio.loop = false;
			audio.Play();
		}
		
		if(flagEI == 4 && DebriefSpecial.finSpec == false)
		{
			// The flag is cleared even while a clip plays, so the arrival sound waits for a later
			// request.
			flagEI = 0;
			
			if(!audio.isPlaying)
			{
				print("flagEI a" + flagEI);
				audio.clip = arriveeSound;
				audio.loop = false;
				audio.Play();
			}
		}
		
		if(flagEI == 4 && DebriefSpecial.finSpec == true)
		{
			flagEI = 0;
			
			print("flagEI a" + flagEI);
			audio.clip = arriveeSoundSpec;
			audio.loop = false;
			audio.Play();
		}
	}
}
