/*
 * Gives wind gusts a random strength and duration. Entering a "vent" trigger sets up a repeating
 * ActiverRafale call, and each call keeps rafaleActive true for dureeRafale seconds.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Vent_2 : MonoBehaviour
{

	public float ventContinu = 10.0f;
	public GameObject helicopter;
	
	public static float rafale;
	
	public static float dureeRafale;
	public bool rafaleActive;
	

	public void RandomRafale()
	{
	// rafale falls in 1 to 21 and dureeRafale in 0 to 5 seconds, so a value of 0.5 gives 11 and
	// 2.5.
	rafale = UnityEngine.Random.value*20+1;
	dureeRafale = Mathf.Abs(UnityEngine.Random.value*5);
	}	
	
	
	public IEnumerator ActiverRafale() 
	{

		rafaleActive=true;
		
		print("Tous à l'abri !" + rafaleActive);
		yield return new WaitForSeconds(dureeRafale);
		rafaleActive=false;
		print("fin" + rafaleActive);
		
	}

	public void Vent()
	{
	
		if (rafaleActive == true)
		{
			
		}
	}
	
	
	public void OnTriggerEnter(Collider wind) 
	{
				
		if(wind.gameObject.tag == "vent")
		{
			// The period is dureeRafale plus 15 seconds, read on entry.
			if(!IsInvoking("ActiverRafale"))
				InvokeRepeating("ActiverRafale", 2, dureeRafale+15);
			
		}
		
	}
	


}
