/*
 * Plays the clip and default animation at start, then every 20 seconds.
 */
using UnityEngine;

public class tgvDeclench : MonoBehaviour {
	
	public AudioClip sonTgv;
	
	
	public virtual void Start () {
		audio.clip=sonTgv;
		InvokeRepeating ("animTgv",0,20);
	}
	
	public virtual void animTgv () {
		audio.loop = false;
		audio.Play();
		animation.Play();
	}
	
	
	
}
