using UnityEngine;
using System.Collections;

/// <summary>
/// Weather and cloud/rain zone state shared through statics, set by trigger contacts with tagged
/// colliders.
/// </summary>
public class TriggerMeteo : MonoBehaviour {
	
	public GameObject planNuage;
	public GameObject planPluie;
	public Material[] materialsPluie;
	public Texture2D[] texPluie;
	
	public static bool triggerSoleil;
	public static bool triggerPluie;
	public static bool triggerOrage;
	
	public static bool zonePluie;
	public static bool zoneNuage;
	
	public static int varPluie;
	public static float alphaNuage;
	
	public static bool passageOrage;
	
	/// <summary>
	/// Tester static var.
	/// </summary>
	public static float changeInterval = 0.05f;
	
	/// <summary>
	/// Tester static var.
	/// </summary>
	public static int nbTextures = 6;
	
	void Start () {
		planNuage.renderer.enabled = false;
		planPluie.renderer.enabled = false;
		// Statics survive scene reloads, so Start resets them; otherwise a new run would begin
		// with the old zone and alpha values.
		varPluie = 0;
		zonePluie = false;
		zoneNuage = false;
		alphaNuage = 0;
		passageOrage = false;
		
		//Lance la fonction Pluie
		StartCoroutine(Pluie());
	}
	
	void OnTriggerEnter (Collider meteo) {
		
		if(meteo.gameObject.tag == "meteoPluie")
		{
			triggerPluie = true;
			triggerOrage = false;
		}
		
		if(meteo.gameObject.tag == "meteoOrage")
		{
			triggerPluie = false;
			triggerOrage = true;
			passageOrage = true;
			animationDeclench.numAnim = 5;
		}
		
		if(meteo.gameObject.tag == "zonePluie")
		{
			zonePluie = true;
			// The rain and cloud quads are only shown in the onboard view; the outside view draws
			// rain as a full-screen GUI texture instead.
			if(true == GUI_speed.vueOnboard)
				planPluie.renderer.enabled = true;
		}
		if(meteo.gameObject.tag == "zoneNuage")
		{
			zoneNuage = true;
			android_helico2.dansNuage = true;
			if(true == GUI_speed.vueOnboard)
				planNuage.renderer.enabled = true;
			animationDeclench.numAnim = 6;
		}
	}
	
	void OnTriggerStay (Collider meteo) {
		if(meteo.gameObject.tag == "zonePluie")
		{
			zonePluie = true;
			if(true == GUI_speed.vueOnboard)
				planPluie.renderer.enabled = true;
		}
		if(meteo.gameObject.tag == "zoneNuage" && true == GUI_speed.vueOnboard)
			planNuage.renderer.enabled = true;
		// Switching to the outside view while still in the rain zone hides the quad here, because
		// Enter only fires once.
		if(meteo.gameObject.tag == "zonePluie" && false == GUI_speed.vueOnboard)
			planPluie.renderer.enabled = false;
	}
	
	void OnTriggerExit (Collider meteo) {
		if(meteo.gameObject.tag == "zoneNuage")
		{
			zoneNuage = false;
			planNuage.renderer.enabled = false;
			android_helico2.dansNuage = false;
		}
		if(meteo.gameObject.tag == "zonePluie")
		{
			zonePluie = false;
			planPluie.renderer.enabled = false;
		}
		
		if(meteo.gameObject.tag == "meteoPluie")
			triggerPluie = false;
		if(meteo.gameObject.tag == "meteoOrage")
			triggerOrage = false;
	}
	
	void OnGUI () {
		if(zonePluie == true)
		{
			if(GUI_speed.vueOnboard == false)
			{
				// The rect is fixed at 1280x800 pixels and does not follow Screen size; varPluie
				// must stay below texPluie.Length.
				GUI.DrawTexture(new Rect(0, 0, 1280, 800), texPluie[varPluie]);
			}
		}
	}
	
	IEnumerator Pluie() {
		
		pluieEnCours = true;
		if(zonePluie == true) // On test si le helico est dans la zone de pluie
		{
			// varPluie climbs 0..7 and then wraps to 0, so texPluie needs at least 8 entries.
			if (varPluie < 7)
			{
				varPluie = varPluie +1;
				yield return new WaitForSeconds(0.1f);
			}
			
			if (varPluie == 7)
			{
				yield return new WaitForSeconds(0.1f);
				varPluie = 0;
			}
		}
		pluieEnCours = false;
	}
	
	bool pluieEnCours;
	/// <summary>
	/// A new Pluie coroutine is started each frame that none runs, so varPluie advances every 0.1 s.
	/// </summary>
	void Update () {
		//Fonction en boucle qui appelle la coroutine
		if(!pluieEnCours)
			StartCoroutine(Pluie());
		
		//Test si il fait beau pour faire apparaitre le soleil. Les variables trigger entre en jeu lorsque un des triggers de contact rend true une variable sinon elle sont par defaut false.
		if(triggerPluie == false && triggerOrage == false)
		{
			triggerSoleil = true;
		}
		
		//Si on entre dans la zone il y a augmentation de l'alpha du quad
		if(zoneNuage == true)
		{
			// Alpha moves in 0.1 steps per frame: from 0 it reaches about 1.0 after 10 frames and
			// stops there.
			if (alphaNuage < 0.91)
			{
				alphaNuage = alphaNuage +0.1f;
			}
		}
		
		//Si on est pas dans la zone on fait disparaitre le nuage
		if(zoneNuage == false)
		{
			if (alphaNuage > 0)
			{
				alphaNuage = alphaNuage - 0.1f;
			}
		}
		
		//Boucle du material du quad de pluie
		if(zonePluie == true)
		{
	        // With changeInterval 0.05 the material changes 20 times per second; at Time.time 1.23
	        // the index is 24, modulo the array length.
	        int index = (int)(Time.time / changeInterval);
	        index = index % materialsPluie.Length;
			planPluie.renderer.sharedMaterial = materialsPluie[index];
		}
	}
}
