/*
 * Drives a character's gestures and voice lines: while the static numAnim is 0 it runs the idle
 * clip, while codes 1, 2, 5 and 6 (set outside this class) or the X and B keys each crossfade to a
 * gesture, play its clip, set GUI_speed.vueOnboard and reset numAnim to 0, so each fires once.
 * Start plays an opening line, and OnGUI draws an ear icon while the static varParle is true.
 */
using UnityEngine;

public class animationDeclench : MonoBehaviour {
	
	public static uint numAnim;
	public AudioClip medSound_1;
	public AudioClip medSound_2;
	public AudioClip medSound_3;
	public AudioClip medSound_4;
	public AudioClip medSound_5;
	public AudioClip medSound_6;
	public AudioClip soundDoc1;
	public AudioClip soundDoc10;
	public AudioClip soundDoc11;
	public Texture2D texOreille;
	
	
	public static bool varParle;
	
	public virtual void Start () {
		// Statics survive scene reloads, so the speaking flag is cleared here.
		varParle = false;
		audio.clip = soundDoc1;
		audio.loop = false;
		audio.Play();
	}
	
	public virtual void Update ()
	{
		if(numAnim==0)
 		{
			animation.CrossFade("idel");
			// Layer -1 sits below the default layer 0, so calling CrossFade on idle every frame
			// does not stop a gesture clip playing there.
			animation["idel"].layer = -1;
			animation["idel"].enabled = true;
			animation["idel"].weight = 1;
		}

		if(numAnim==1)
		{
			GUI_speed.vueOnboard = true;
			animation.CrossFade("antennedroite");
			audio.clip = medSound_1;	
			audio.loop=false;
			audio.Play();
			numAnim=0;
		}
		if(numAnim==2)
		{
			GUI_speed.vueOnboard = true;
			animation.CrossFade("antennegauche");
			audio.clip = medSound_2;
			audio.loop=false;
			audio.Play();
			numAnim=0;
		}
		// Keys act whatever numAnim holds; pressing X on the frame numAnim becomes 5 resets it to
		// 0, so clip 5 never plays.
		if(Input.GetKeyDown(KeyCode.X))
		{
			GUI_speed.vueOnboard = true;
			animation.CrossFade("arretetescon");
			audio.clip = medSound_3;
			audio.loop=false;
			audio.Play();
			numAnim=0;
		}
		if(Input.GetKeyDown(KeyCode.B))
		{
			GUI_speed.vueOnboard = true;
			animation.CrossFade("dismoiquetu");
			audio.clip = medSound_4;
			audio.loop=false;
			audio.Play();
			numAnim=0;
		}
		if(numAnim==5)
		{
			GUI_speed.vueOnboard = true;
			animation.CrossFade("josedegagenous");
			audio.clip = medSound_5;
			audio.loop=false;
			audio.Play();
			numAnim=0;
			
		}
		if(numAnim==6)
		{
			GUI_speed.vueOnboard = true;
			animation.CrossFade("nuage");
			audio.clip = medSound_6;
			audio.loop = false;
			audio.Play();
			numAnim=0;
		}	
	}

	public virtual void OnGUI () {
		bool vrai = true;
		if (varParle==vrai) {
			// Fixed 150 by 175 pixel icon near the top-left corner.
			GUI.DrawTexture(new Rect(120,30,150,175), texOreille);
		}
	
	}
}
