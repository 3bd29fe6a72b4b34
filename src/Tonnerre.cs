using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Tonnerre : MonoBehaviour
{
	
	//Les textures que l'on va utiliser pour creer l'illusion d'eclair
	public Material[] materialsOrage;
	
	//Le temps de changement de texture
	public static float changeInterval= 0.1f;
	
	//Le nombre de textures que l'on a
	public static int nbTextures =8;
	
   public GameObject orage ;
   
 
  //un tableau d'image , bruit d'impacte, la forme d eclair
   public Transform prefabTonnerre;
   public AudioClip soundTonnerre;
   
   //flag pour savoir s'il y a un orage
   
   public static bool eclair;
   
	
  public void Start (){
  
  
  StartCoroutine(LancerTonnerre());

	}
	
	
	// Instructions que l'orage effectue périodiquement
	public IEnumerator LancerTonnerre()
	{
		//Tant que l'hélicoptère n'est pas arrivé à destination
		 while( ArriveeDebriefing.finMission == false )
		{
		
		 // On attend un intervalle de temps puis on lance un orage
		yield return new WaitForSeconds( UnityEngine.Random.Range(40,60) );
		
		// Instructions de l'orage
		StartCoroutine(Orage());
		
		}
		
	}
	
	// Montre les textures d'éclair
	public IEnumerator Orage()
	{
	
	
	 int compt = 0;
	 
	 Instantiate(prefabTonnerre);
	 renderer.enabled = true;
	 
	 // Static, so the flag is shared by every Tonnerre in the scene and stays true only while the
	 // textures cycle.
	 eclair = true;

			
			// On change petit à petit de texture pour créer l'illusion de l'éclair
			while (compt < nbTextures)
			{	
		
				
				// Needs at least nbTextures materials, or the index runs past the array.
				renderer.sharedMaterial = materialsOrage[compt];

				yield return new WaitForSeconds(changeInterval);
				compt ++;

			}
			
	 eclair = false; 
	 					
	 // Delays the sound flag by one second after the flash ends, then hides the flash until the
	 // next storm of LancerTonnerre.
	 yield return new WaitForSeconds(1);
	 OrageSon.flagOrage = true;
	 
	 renderer.enabled = false;
	}
	  
}
