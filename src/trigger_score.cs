/*
 * Scores rings: entering a "ring" trigger destroys the ring's parent object, adds 10 to
 * scoreMission and SaveData.score, counts the ring and raises ringPasse so OnGUI shows "+ 10".
 */
using UnityEngine;
using System.Collections;

public class trigger_score : MonoBehaviour {
	
	public static int nbRingsTotal=38;
	public static int nbRings;
	public static int scoreMission;
	public static bool ringPasse;
	
	public GUIStyle fontRing;
	public Color colorRing = new Color(60f/256, 150f/256, 190f/256);
	
	// Use this for initialization
	void Start () {
		ringPasse = false;
		nbRings = 0;
		scoreMission =0;
		Main();
	}

	void OnTriggerEnter (Collider other) {	
		if(other.gameObject.tag=="ring")
		{
			Destroy(other.transform.parent.gameObject);
			
			if(d.vibreur == true){
				iPhoneUtils.Vibrate();
			}
			
			scoreMission=scoreMission+10;
			SaveData.score = SaveData.score+10;
			nbRings=nbRings+1;
			
			ringPasse = true;
		}
	}
	
	/// <summary>
	/// The label draws inside the OnGUI call that starts this coroutine, before its yield; the run
	/// then clears ringPasse 3 s later.
	/// </summary>
	IEnumerator AfficherScore () {
		if(ringPasse == true)
		{
			GUI.Label (new Rect(Screen.width/2, 100, 300, 100), "+ 10", fontRing);
			yield return new WaitForSeconds (3);
			ringPasse = false;
		}
	}

	void OnGUI () {
		StartCoroutine(AfficherScore());
	}
		
	void Update () {
		// A crash hides any pending "+ 10".
		if(ArriveeDebriefing.finMissionCrash == true)
			ringPasse = false;
	}
	
	void Main () {
		fontRing.normal.textColor = colorRing;
	}
}
