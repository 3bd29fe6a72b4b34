/*
 * Swaps the intact helicopter for its broken parts and throws them apart. Start hides all
 * renderers under HelicoDestroy and clears the static drapExplos flag. Once another script sets
 * that flag, the next Update destroys HelicoOk and Cockpit, shows and activates the broken parts,
 * calls Explode and clears the flag. Explode spawns an explosion at this object's position and
 * scale.
 */
using UnityEngine;

public class ExplodeScript2 : MonoBehaviour {

		
		public GameObject helicoCasseTemplate;
		public GameObject explosionTemplate;
		public GameObject HelicoOk;
		public GameObject Cockpit;
		public GameObject HelicoDestroy;
		public static bool drapExplos;
		
		public virtual void  Start (){
			print ("dans le start explode");
			drapExplos = false;
			
			for (int i=0; i < HelicoDestroy.transform.childCount; i++)
			{
			HelicoDestroy.transform.GetChild(i).transform.renderer.enabled=false;
			}
			
		}
		
		public virtual void  Update (){
		float speed = 0;
		bool vrai = true;
		transform.Translate (Vector3.right * speed * Time.deltaTime);
		if (drapExplos == vrai)
		{
			Destroy(HelicoOk);
			print ("destroy");	
			for (int i=0; i < HelicoDestroy.transform.childCount; i++)
			{
			
			HelicoDestroy.transform.GetChild(i).transform.renderer.enabled=true;
			HelicoDestroy.transform.GetChild(i).active = true;
			
			}
		
			Destroy(Cockpit);
			
			Explode();			
			// Clearing the flag makes the swap happen once for each time the flag is raised.
			drapExplos = false;
		
		}
	}
		
		public virtual void  Explode (){
		HelicoDestroy.transform.rigidbody.useGravity=true;
		GameObject	explosion = ((GameObject)(System.Object)Instantiate(explosionTemplate));
			explosion.transform.position = transform.position;
			explosion.transform.localScale = transform.localScale;
			explosion.SetActiveRecursively(true);		
			Vector3 randomVectInExplodMetod;
			// One random offset, with x and z each between -10 and 10, is shared by all parts; it
			// sets their rotation and moves the blast centre.
			randomVectInExplodMetod = new Vector3(Random.Range(-10.0f,10.0f), 0, Random.Range(-10.0f,10.0f));
			for (int i=0; i < HelicoDestroy.transform.childCount; i++)
			{
	
			Rigidbody rigidBodChild;
			rigidBodChild = HelicoDestroy.transform.GetChild(i).rigidbody;
			if (rigidBodChild == null){continue;}
			
			HelicoDestroy.transform.GetChild(i).transform.rigidbody.useGravity=true;
			
			HelicoDestroy.transform.GetChild(i).transform.Rotate(randomVectInExplodMetod);
			
			rigidBodChild.AddExplosionForce(1000.0f, transform.position - randomVectInExplodMetod, 10000.0f);
			}
			
		}
		
		public virtual void  Main (){
		}

} 
