/*
 * Entering a "ring" trigger destroys that object, adds 10 to score and SaveData.score and counts
 * the ring.
 */
using UnityEngine;

public class trigger_score_2 : MonoBehaviour {
	
	public static int nbRingsTotal=20;
	public static int nbRings;
	public static int score;
	
	void Start () {
		nbRings = 0;
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag=="ring")
		{
			score=score+10;
			
			SaveData.score = SaveData.score+10;
			print("SaveData.score : " + SaveData.score);
			Destroy(other.gameObject);
			print(other.gameObject);
			nbRings=nbRings+1;
		}
	}
}
