/*
 * Drives a helicopter from rotor spin-up through a vertical climb to tilt-steered flight, tracked
 * by decollage: 0 while chrono05 doubles rotor speed, 1 while it doubles the climb step, and 2
 * once the body reaches hauteur. In phase 2 with activer set, Update steers from the device
 * accelerometer along helico_enfant2's local axes. Otherwise it moves the body by
 * Joystick.position. Accelerer and Ralentir step the static currentSpeed toward sliderSpeed, and
 * chrono01 raises engine pitch.
 */
using UnityEngine;
using System.Collections;

public class android_helico : MonoBehaviour {
	
	public GameObject helicopter;
	public GameObject helico_enfant1;
	public GameObject helico_enfant2;
	public GameObject rotor_principal; 
	public GameObject rotor_secondaire; 
	public GameObject rotate_repere;
	
	public AudioClip helicoSound; // variable qui vas contenir le bruit comme c'est une variable publique on pourra la changer dans le inspector sur unity
	public float hauteurSound = 0.5f;

	public RaycastHit hit;
	
	public int decollage;
	public float deplacement = 0.2f;
	public float vitesse = 0.3f;
	public int hauteur = 3;
	public int i;
	public float speed;
	public static int vmax = 77;
	
	public static float sliderSpeed;
	public static float currentSpeed;

	
	
	public static bool activer = true;
	public float rapport = 1;

	
	// Use this for initialization
	void Start () {
		// Both timers fire at once, chrono05 every 0.5 s and chrono01 every 0.2 s, so pitch climbs
		// from 0.5 to its cap of 1 in 20 ticks, about 4 s.
		InvokeRepeating("chrono05", 0, 0.5f);
		InvokeRepeating("chrono01", 0, 0.2f);
		
		// Sons///////////
		audio.clip = helicoSound;
		audio.loop = true;
		audio.Play();
		audio.PlayOneShot(helicoSound);
		audio.pitch = hauteurSound;
		Debug.Log(audio.clip.frequency);
		
	}
	
	// Update is called once per frame
	void Update () {
		rotor_principal.transform.Rotate(new Vector3(0f, 0f, vitesse *Time.deltaTime));
		rotor_secondaire.transform.Rotate(new Vector3(0f, 0f, vitesse *Time.deltaTime));
		
		// allume les moteurs
		if(decollage == 1){helicopter.transform.Translate(new Vector3(0f, deplacement * Time.deltaTime, 0f));}

		if(decollage == 2 && activer == true)
		{
			// With vmax 77 and rapport 1, speed is 77, which scales every tilt input below.
			speed = vmax*rapport; 
			print("decollage " + decollage);
			
			Transform tr1 = helico_enfant2.transform;
			float transX = Input.acceleration.y*Time.deltaTime*speed;
			float transZ = Input.acceleration.x*Time.deltaTime*speed;

			float shit2 = Time.deltaTime * currentSpeed;
			helicopter.transform.Translate(0f, 0f, -shit2, tr1);
			
			// Both coroutines are started again every frame, so several runs may step currentSpeed
			// at once.
			StartCoroutine(Accelerer());
			StartCoroutine(Ralentir());
			
			
			Vector3 forward = rotate_repere.transform.right * 100;
			Vector3 toOther = new Vector3(0, 100, 0);
			// This is the dot product of rotate_repere's right axis with world up: inside ±0.3 the
			// right axis is within about 17.5 degrees of horizontal.
			float test = Vector3.Dot(forward.normalized, toOther.normalized);
			Debug.DrawRay(rotate_repere.transform.position, forward, Color.green);
			Debug.DrawRay(rotate_repere.transform.position, toOther, Color.blue);
			
			if(test > -0.3 && test < 0.3) // gauche
			{
				shit2 = Input.acceleration.y*Time.deltaTime * 2 * speed;
				helico_enfant1.transform.Translate(new Vector3(transZ, 0, 0));
				helico_enfant2.transform.Rotate(0, 0, -shit2); // partie droite
				rotate_repere.transform.Rotate(0, 0, -shit2);
			}
			else if(test > 0.3)
			{
				shit2 = Input.acceleration.y*Time.deltaTime * 10 * speed;
				if(shit2 > 0)
					shit2 = 0;
				helico_enfant1.transform.Translate(new Vector3(transZ, 0, 0));
				helico_enfant2.transform.Rotate(0, 0, 0); // partie droite
			}
			else if(test < -0.3)
			{
				shit2 = Input.acceleration.y*Time.deltaTime * 10 * speed;
				if(shit2 < 0)
					shit2 = 0;
				helico_enfant1.transform.Translate(new Vector3(transZ, 0, 0));
				helico_enfant2.transform.Rotate(0, 0, 0); // partie droite
			}
			
			// In the level band rotate_repere already turned once above, so it turns by -shit2
			// twice that frame; beyond the band the clamp lets shit2 keep only one sign.
			rotate_repere.transform.Rotate(0, 0, -shit2); // rotation de la capsule helico
			helico_enfant1.transform.Rotate(0.0f, -transX*6, 0.0f); // rotation partie gauche quand on avance
			helicopter.transform.Translate(Vector3.up * -transZ); // avant ou arrière
		}
		else
			helicopter.transform.Translate(new Vector3(Joystick.position.x * -1, Joystick.position.y, 0));
	}
	void chrono01()
	{
		audio.pitch += 0.025f; // hauteur de son qui monte
		if (audio.pitch >= 1)
		{
			audio.pitch = 1;
		}
	}
	
	void chrono05()
	{	
		// accelere le rotor
		if(vitesse < 2000 && decollage == 0){vitesse = vitesse+vitesse;}
		else {decollage = 1;}
		
		if(decollage == 1)
		{
			print("DANS IF " + helicopter.transform.position.y);
			deplacement = deplacement+deplacement;
			
			// At height, deplacement drops to 0 and decollage becomes 2; since the else above
			// resets decollage to 1 each tick, it returns to 2 only while y stays at or above
			// hauteur, and a zero deplacement stays zero.
			if(helicopter.transform.position.y >= hauteur)
			{
				deplacement = deplacement-deplacement;
				if(deplacement <= 0) {decollage = 2;}
			}
		}
		print("deCollage " + decollage);
	}
	
	IEnumerator Accelerer () {
		while(currentSpeed < sliderSpeed)
		{
			if (currentSpeed == 0)
			{
				currentSpeed = 0.1f;
			}
			else if (currentSpeed < android_helico.vmax)
			{
				// The gain shrinks as speed grows: from 0.1 it adds sqrt(10)/10, about 0.316,
				// giving 0.416, then waits 2 s.
				currentSpeed += Mathf.Sqrt(1/currentSpeed)/10;
				yield return new WaitForSeconds(2);
			}
		}
	}
	
	IEnumerator Ralentir () {
		while(currentSpeed > sliderSpeed)
		{
			if (currentSpeed == 0)
			{
				currentSpeed = 1;
			}
			else
			{
				// Each second removes sqrt(1/currentSpeed)/2, so 4 drops to 3.75.
				currentSpeed -= Mathf.Sqrt(1/currentSpeed)/2;
			}
			yield return new WaitForSeconds(1);
		}
	}
	
	void Main () {
		speed = 0;
	}
	
}
