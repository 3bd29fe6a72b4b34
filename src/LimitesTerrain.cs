/*
 * Tracks this object's overlap with boundary triggers through static flags. Staying inside a
 * trigger tagged limiteMap1 draws a warning texture. Entering a trigger tagged limiteMap2 sets
 * ArriveeDebriefing.ecranCourant to 1, and staying inside it sets limiteMap.
 */
using UnityEngine;

[System.Serializable]
public class Boundary {
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

[System.Serializable]
public class LimitesTerrain : MonoBehaviour {
	public static bool messageAvertissementLimite;
	public static bool limiteMap;
	public Texture2D texSortieIle;
	
	void Start ()
	{
		messageAvertissementLimite = false;
		limiteMap = false;
	}
	
	void OnTriggerStay (Collider limite)
	{
		if(limite.gameObject.tag == "limiteMap1") messageAvertissementLimite = true;
		if(limite.gameObject.tag == "limiteMap2") limiteMap = true;
	}
	
	void OnTriggerEnter (Collider limite)
	{
		if(limite.gameObject.tag == "limiteMap2") ArriveeDebriefing.ecranCourant = 1;
	}
	
	void OnTriggerExit(Collider limite)
	{
		// Leaving any trigger clears the warning, whatever that trigger's tag.
		messageAvertissementLimite = false;
	}

	void OnGUI ()
	{
	bool avertissement = true;
		if(messageAvertissementLimite == avertissement)
		{
			GUI.DrawTexture (new Rect(Screen.width/2 - 260,100,520,162), texSortieIle);
		}
	}
}
