using System;
using UnityEngine;

//Travail sur la solution à la méthode 1 (fonctionnement inégale)

[Serializable]
public class Tonnerre_2 : MonoBehaviour
{

	//Fréquence de la foudre
	public static float framesPerSecond = 1.0f;
	public int uvAnimationTileX= 8;
	public int uvAnimationTileY= 1;
	private int startIndex = -1;
	
	//Temps avant mise à jour
	public static int attenteTonnerre = 2;
	
	//Lien d'accès à l'effet orage
	public GameObject orage1; 
	
  	public void Start (){
  		orage1.renderer.enabled = false;
  		
		
	}
  	
  	public void LancerTonnerre(){
  		attenteTonnerre = (int)(UnityEngine.Random.value*30+0);
  		InvokeRepeating("Orage", attenteTonnerre, 10);
	}
  
  	public void Orage(){
  	
	orage1.renderer.enabled = true;
	
		// Frame counted from elapsed time, at framesPerSecond frames per second; startIndex pins
		// the first call to frame 0.
		int index = (int)(Time.time * framesPerSecond);

		if(startIndex == -1)
		startIndex = index;

		index -= startIndex;

		//Si la totalité a été parcouru => pause de 10s
		if(index>uvAnimationTileX)
		{
			orage1.renderer.enabled = false;
			startIndex = -1;
			return;
		}

		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		int indexX = index % uvAnimationTileX;
		int indexY = index/uvAnimationTileX;
			
		// With 8x1 tiles, frame 3 gives size (0.125, 1) and offset (0.375, 0).
		Vector2 offset = new Vector2( indexX * size.x, 1.0f- size.y - indexY * size.y);
		
		renderer.material.SetTextureOffset("_MainTex",offset);
		renderer.material.SetTextureScale("_MainTex", size);		
		
		//Si animation est terminée alors plus affiché
		if(index==uvAnimationTileX)
		orage1.renderer.enabled = false;
	}

	public void Update ()
	{
		// Called every frame; the repeat with its 0 to 29 second delay is set only while none runs.
		if(!IsInvoking("Orage"))
			LancerTonnerre();
	}
}
