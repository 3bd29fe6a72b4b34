using System;
using UnityEngine;

[Serializable]
public class Triggers : MonoBehaviour
{
	
	public static float freqWind = 1;
	public static float forceWind = 1;
	
	public static bool radioTrigger;
	   
   public static bool ligneHtTrigger;//pour le slider	
	
   	public static bool assietteTrigger;	
   
   // pour sonsEI
   public static bool DessusHtTrigger;	
   public static bool SousHtTrigger;	
   
   //pour manager et cb
   public static uint brigitteSon;
   public static uint managerSon;
   
   public GameObject transTrigAssiette;

   public Texture2D texZoneInterdite;
   public static bool trigZoneInterdite;

   public static bool vuePrecedente;
   
    public void Start (){
   	//boolean trigger
   	radioTrigger = false;
	assietteTrigger = false;
	ligneHtTrigger = false;	
	
	DessusHtTrigger = false;
	SousHtTrigger = false;
	
		
	//le trigger assiette 
	transTrigAssiette.transform.Translate(0, 0, UnityEngine.Random.Range(-3000,3000));
	
	//le vent
	freqWind = UnityEngine.Random.Range(1.0f,7.0f);
	forceWind = UnityEngine.Random.Range(0.01f,0.2f);
	
	//flag zone interdite
	trigZoneInterdite = false;
	
	//flag bloque vue manuelle precedente
	vuePrecedente = false;
	
	//flag son back to GUI
	brigitteSon=0;
	managerSon=0;
	}

	/// <summary>
	/// Tags are independent checks, so each entry sets the flag for its own tag only; flags are
	/// never cleared here except by Start.
	/// </summary>
	public void OnTriggerEnter(Collider triggersOutils)
	{
	
	    if (triggersOutils.gameObject.tag == "trigRadio"){
			radioTrigger = true;
		}
		
		if(triggersOutils.gameObject.tag == "trigAssiette"){
			assietteTrigger = true;
		}
		
		if(triggersOutils.gameObject.tag == "collLigneHT"){
			ligneHtTrigger = true;
		}
		
		if(triggersOutils.gameObject.tag == "dessusHT"){
			
			DessusHtTrigger = true;
				
		}
		
		if(triggersOutils.gameObject.tag == "sousHT"){
			SousHtTrigger = true;
		}
		
		if(triggersOutils.gameObject.tag == "zoneEI"){
			//activation vue onboard sur GUI_speed
			GUI_speed.vueOnboard = true;
			print("approche EI1");
			// flagEI becomes 1 on approach, 2 inside and 3 on leaving zoneEI.
			sonsEI.flagEI = 1; 
		}
		
		if(triggersOutils.gameObject.tag == "dansEI"){
			sonsEI.flagEI = 2; 
		}
		
		if(triggersOutils.gameObject.tag == "antenneDroite"){
			animationDeclench.numAnim = 1;
		}
		
		if(triggersOutils.gameObject.tag == "antenneGauche"){
			animationDeclench.numAnim = 2;
		}
		
		if(triggersOutils.gameObject.tag == "Brigitte1"){
			brigitteSon=1;
		}	

		if(triggersOutils.gameObject.tag == "Brigitte2"){
			brigitteSon=2;
		}
		
		if(triggersOutils.gameObject.tag == "Brigitte4"){
			brigitteSon=4;
		}
		if(triggersOutils.gameObject.tag == "Brigitte5"){
			brigitteSon=5;
		}
		
		if(triggersOutils.gameObject.tag == "Manager3"){
			managerSon=3;
		}
}
	
	
	
	/// <summary>
	/// Runs every physics step inside the zone; the repeating rafale1 call is set only while none runs.
	/// </summary>
	public void OnTriggerStay(Collider triggersOutils)
	{
		if(triggersOutils.gameObject.tag == "vent"){
			print("Zone Vent");
			if(!IsInvoking("rafale1"))
				InvokeRepeating("rafale1", 0.1f, UnityEngine.Random.Range(1.0f, 7.0f));

			}
			
		if(triggersOutils.gameObject.tag == "trigZoneInterdite"){
			trigZoneInterdite = true;
		}
	}
	
	public void OnTriggerExit(Collider triggersOutils) 
	{
		// stoppe le vent si on sort de la zone qui declenche le vent
			if(triggersOutils.gameObject.tag == "vent"){
			// Cancels every Invoke on this script, including the repeating rafale1 call.
			CancelInvoke();
			print("sortie zone vent");
			}
			
		if(triggersOutils.gameObject.tag == "trigZoneInterdite"){
			trigZoneInterdite = false;
		}
		
		if(triggersOutils.gameObject.tag == "zoneEI"){
			sonsEI.flagEI = 3; 
		}	
	
	}
	
	
	
	public void rafale1()
	{
	//translate vers la droite
	
	transform.Translate(Vector3.right*UnityEngine.Random.Range(0.01f,0.2f));
	}
	
	public void OnGUI(){
	
	
	
	if(trigZoneInterdite==true){
		// Banner is 600 by 162 pixels, centred horizontally and 100 pixels from the top.
		GUI.DrawTexture(new Rect( Screen.width/2-300, 100, 600, 162), texZoneInterdite);
		
		}
	
	}
	
}
