/*
 * Once a collision reaches this object, switches from the two flight cameras to the crash camera,
 * places it beside the helicopter and aims it at the target, then plays the crash sound. It also
 * raises static flags for other scripts: ExplodeScript2.drapExplos at once, and the debriefing
 * fields four seconds later.
 */
using UnityEngine;
using System.Collections;

public class Crash : MonoBehaviour {
		
		public Camera camera1;
		public Camera camera2;
		public Camera cameraCrash;
		public GameObject helico;		
		public Transform target;
		public AudioClip crashSound;
		
		public virtual IEnumerator OnCollisionEnter ( Collision collision  ){
			camera1.enabled = false;
			camera2.enabled = false;
			cameraCrash.enabled = true;
			// Each axis is written back separately because position is a struct copy; a helicopter
			// at (1000, 50, 20) puts the camera at (700, 250, 20).
			float crashX = (float)(helico.transform.position.x - (float)300);
			Vector3 camPosX = cameraCrash.transform.position;
			camPosX.x = (float)crashX;
			cameraCrash.transform.position = camPosX;
			float crashY = (float)(helico.transform.position.y + (float)200);
			Vector3 camPosY = cameraCrash.transform.position;
			camPosY.y = (float)crashY;
			cameraCrash.transform.position = camPosY;
			float crashZ = (float)helico.transform.position.z;
			Vector3 camPosZ = cameraCrash.transform.position;
			camPosZ.z = (float)crashZ;
			cameraCrash.transform.position = camPosZ;
			
			cameraCrash.transform.LookAt(target);
			if (collision.gameObject.tag == "trigPoteauHT" ){ 
				Triggers.ligneHtTrigger = true;
			}
			audio.clip = crashSound;
			audio.loop = false;
			audio.Play();
			ExplodeScript2.drapExplos = true;
			// Unity runs this collision handler as a coroutine, so the mission end waits four
			// seconds.
			yield return new WaitForSeconds((float)4);
			ArriveeDebriefing.finMissionCrash = true;
			ArriveeDebriefing.ecranCourant = 1;

			
		}
		
		public virtual void Main (){
		}
} 
