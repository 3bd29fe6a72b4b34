/*
 * Plays two storm clips one after the other, in turn, on the attached AudioSource. Setting the
 * static flagOrage, as Tonnerre does after a flash, restarts on the second clip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class OrageSon : MonoBehaviour
{
   public AudioClip orageSound1;
   public AudioClip orageSound2;
   
   public  static bool flagOrage;
   public bool flag ;
	
   public void  Start (){
   flag = false;
   audio.clip = orageSound1;
   audio.loop = false;
   audio.Play();
   flagOrage = false;
   }
   
   public void Update (){
   	
   	
   if(!audio.isPlaying && !flag){
   audio.clip = orageSound2;
   audio.loop = false;
   audio.Play();
   flag =true;}

   if(!audio.isPlaying && flag == true){
   audio.clip = orageSound1;
   audio.loop = false;
   audio.Play();
   flag = false;}
   
   
   // Checked after the turn-taking, so it replaces any clip that just started, and it leaves flag
   // unchanged.
   if(flagOrage == true)
   {
   	
   	audio.Stop ();
   	audio.clip = orageSound2;
   	audio.loop = false;
   	audio.Play();
   	flagOrage = false;
   }
   
   }

}
