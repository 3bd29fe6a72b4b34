using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Vent : MonoBehaviour
{

	public GameObject helicopter;

	public static float ventContinu = 10.0f;
	
	public static float rafale;
	
	public       static  bool triggerVent;

	/// <summary>
	/// Returns IEnumerator so Unity runs it as a coroutine and the wait loop can yield.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider wind) 
	{
		
		//se declenche si l'héli passe dans le trigger
		if(wind.gameObject.tag == "vent")
		{
			
			triggerVent = true;
			
			// Loops until OnTriggerExit clears the static flag; any exit clears it, whatever the
			// tag.
			while(triggerVent == true)
			{
			//attend un temps aléatoire
			yield return new WaitForSeconds(UnityEngine.Random.Range(2,5));
			print("rafale");
			//attend un temps aléatoire
			yield return new WaitForSeconds(UnityEngine.Random.Range(2,5));
			print("fin rafale");
			}
		
		}
	}
	
	public void OnTriggerExit(Collider wind)
	{
	triggerVent = false;
	
	}
	
}
