using System;
using UnityEngine;

[Serializable]
public class AffichageHelices : MonoBehaviour
{
	public GameObject heliceGrandeVitesse;
	public GameObject helicePetiteVitesse;

	
	public void Start ()
	{		
		helicePetiteVitesse.renderer.enabled = true;
		heliceGrandeVitesse.renderer.enabled = false;
		}
		
	public void Update ()
	{
		//La position de départ est à l'envers je ne sais pas pourquoi donc => les affichages sont inversés
		if (android_helico2.decollage == 0)
		{ 
		helicePetiteVitesse.renderer.enabled = true;
		heliceGrandeVitesse.renderer.enabled = false;
		}		
		
		if (android_helico2.decollage == 1) 
		{ 
		helicePetiteVitesse.renderer.enabled = false;
		heliceGrandeVitesse.renderer.enabled = true;
		}
		
	}

}
