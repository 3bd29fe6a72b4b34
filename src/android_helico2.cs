/*
 * Flies a helicopter through take-off and tilt steering, sharing static state with other
 * components. chrono05 doubles rotor speed until it passes 2000, then doubles the climb step
 * deplacement until it reaches hauteur, moving decollage from 0 to 1 to 2. In phase 2, Update
 * turns keyboard axes, the accelerometer or Joystick.position into two tilt values and hands them
 * to direction. It then pushes the body forward by currentSpeed, which Accelerer and Ralentir step
 * toward sliderSpeed. direction banks the body, and inside a cloud it can trigger a crash.
 */
using UnityEngine;
using System.Collections;

public class android_helico2 : MonoBehaviour {
	
	public GameObject helicopter;
	public GameObject helico_enfant1;
	public GameObject helico_enfant2;
	public GameObject rotor_principal; 
	public GameObject rotor_secondaire; 
	public GameObject rotate_repere;
	
	public Camera camera2;
	public GameObject cameraPivot;
	
	public float temoin =0;
	public float sommeRot=0;
	
	public AudioClip helicoSound; // variable qui vas contenir le bruit comme c'est une variable publique on pourra la changer dans le inspector sur unity
	public AudioClip helicoSoundStart;
	public AudioClip clicSound;
	public float hauteurSound = 0.5f;
	
	public RaycastHit hit;
	
	public static int decollage;
	public float deplacement = 0.1f; 
	public float vitesse = 0.3f;
	public int hauteur = 250; 
	
	public uint flag;
	public bool flagSound;
	public int i;
	public float speed;
	public static float vmax = 77.77f;
	
	public static float sliderSpeed;
	public static float currentSpeed;

	public static bool activer = true;

	public float sensibilite_accelerometre = 1.2f; // > 1 et decim possible
	public float sensibilite_joystick = 11; // > 1
	public int rapport = 10;
	public float inclinaison_init = 0.1f; // incl de l'accelero a l'initialisation
	public float inclinaison_limit = 0.4f; // limite de l'incl de l'accelero et du joystick

	/// <summary>
	/// TriggerMeteo sets and clears this as the body enters and leaves a zoneNuage trigger; it
	/// switches direction from capped banking to free banking with a crash.
	/// </summary>
	public static bool dansNuage;
	public AudioClip crashSound;
	public int rot;
	public float yactuel;
	bool crash;
	
	// Use this for initialization
	void Start () {
		decollage = 0;
		vitesse = 0.3f;
		temoin = 0;
		sommeRot = 0;
		dansNuage = false;
		currentSpeed = 0;
		
		InvokeRepeating("chrono05", 0, 0.5f); // fonction, timer , timer
		InvokeRepeating("chrono01", 0, 0.2f);
		
		// SON running/////////
		audio.clip = helicoSound;
		audio.loop = true;
		audio.volume = 0.3f;
		audio.Play();
		audio.pitch = hauteurSound;
	}
	
	// Update is called once per frame
	void Update () {
	
		// on coupe le bruit a la fin
		if(ArriveeDebriefing.finMission == true || ArriveeDebriefing.dansDebriefing == true)
		{
			// At mission end or debrief, flagEI 4 asks sonsEI to play its arrival clip; this
			// repeats every frame while either flag holds.
			audio.Stop();
			sonsEI.flagEI = 4;
			audio.clip = clicSound;
			audio.loop = false;
		}
		
		// rotations rotors
		rotor_principal.transform.Rotate(new Vector3(0f, 0f, vitesse *Time.deltaTime));
		rotor_secondaire.transform.Rotate(new Vector3(0f, vitesse*Time.deltaTime, 0f));
		
		// On coupe le son quand on est onboard
		if(audio.isPlaying)
		{
			// Volume is set only while a clip plays: 0 in the onboard view, otherwise 1,
			// overriding the 0.3 set in Start.
			if(GUI_speed.vueOnboard == true)
				audio.volume = 0;
			else
				audio.volume = 1;
		}
		
		// On coupe audio pendant la pause
		if(d.enPause == true)
		{
			AudioListener.pause = true;
			flag = 0;
		}
		
		// allume les moteurs/////////
		if(decollage == 1) 
		{
			// The body climbs at deplacement units per second while deplacement, doubled by
			// chrono05, is below hauteur.
			if(deplacement < hauteur)
				helicopter.transform.Translate(new Vector3(0f, deplacement * Time.deltaTime, 0f));
		}

		// demarre vol
		if(decollage == 2)
		{
			// With vmax 77.77 and rapport 10, speed is 7.777, which scales the tilt inputs.
			speed = vmax/rapport;

			Transform tr1 = helico_enfant2.transform;
			float transX;
			float transZ;
			
			// controle accelero
			if(activer == true)
			{
				transX = 0;
				transZ = 0;
				
				// Any held key switches to the Horizontal and Vertical axes with negated signs;
				// otherwise the device accelerometer is read. In both cases inclinaison_init is
				// added to the forward tilt.
				if(Input.anyKey)
				{
					transZ = Input.GetAxis("Horizontal")*Time.deltaTime*-speed*sensibilite_accelerometre;
					// For example, with Vertical 0, inclinaison_init 0.1 and deltaTime 0.02,
					// transX is 0.1 × 0.02 × -7.777 / 13 × 1.2 × 3 ≈ -0.0043.
					transX = (Input.GetAxis("Vertical")+inclinaison_init)*Time.deltaTime*-speed/13*sensibilite_accelerometre*3;
					StartCoroutine(direction(transX, transZ));
					limit_accelerometre(transX, transZ);
				}
				else
				{
					transZ = Input.acceleration.y*Time.deltaTime*speed*sensibilite_accelerometre;
					transX = (Input.acceleration.x+inclinaison_init)*Time.deltaTime*speed/13*sensibilite_accelerometre*3;
					StartCoroutine(direction(transX, transZ));
					limit_accelerometre(transX, transZ);
				}
			}
			
			// Desactive accelero
			else if(activer == false)
			{	
				transX = Joystick.position.y*Time.deltaTime*sensibilite_joystick/7;
				transZ = Joystick.position.x*-1*Time.deltaTime*sensibilite_joystick/2;
				StartCoroutine(direction(transX, transZ));
			}
			
			// deplacement
			float shit2 = Time.deltaTime * currentSpeed;
			helicopter.transform.Translate(0f, 0f, -shit2, tr1);
			
			// gestion speed
			StartCoroutine(Accelerer());
			StartCoroutine(Ralentir());	
		}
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
		else if(vitesse > 2000 && decollage == 0){decollage = 1;}
		
		if(decollage == 1)
		{
			deplacement = deplacement+deplacement;
			
			// From 0.1, the twelfth doubling gives 409.6, the first value at or above 250, so
			// flight starts about 12 s in.
			if(deplacement >= hauteur)
			{
				decollage = 2;
			}
		}
	}
	
	IEnumerator Accelerer () {
		// The loop runs only while fuel remains; each step adds sqrt(currentSpeed)/10 and then
		// waits 2 s, so 4 becomes 4.2.
		while(currentSpeed < sliderSpeed && GUI_speed.nbLitres > 0)
		{
			if (currentSpeed <= 0)
			{
				currentSpeed = 0.1f;
			}
			else if (currentSpeed < android_helico2.vmax && currentSpeed > 0)
			{
				currentSpeed += Mathf.Sqrt(currentSpeed)/10;
				yield return new WaitForSeconds(2);
			}
			if(GUI_speed.nbLitres <= 0)
			{
				sliderSpeed = 0;
				StartCoroutine(Ralentir());	
			}
		}
		
	}
	
	IEnumerator Ralentir () {
		while(currentSpeed > sliderSpeed)
		{
			if (currentSpeed <= 0)
			{
				currentSpeed = 0.1f;
			}
			else
			{
				// Each second removes sqrt(currentSpeed)/20, so 4 becomes 3.9; a value at or below
				// 0 is reset to 0.1.
				currentSpeed -= Mathf.Sqrt(currentSpeed)/20;
			}
			yield return new WaitForSeconds(1);
		}
	}
	
	IEnumerator direction (float x, float y) {
		Vector3 forward = rotate_repere.transform.right * 100;
		Vector3 toOther = new Vector3(0, 100, 0);
		float test = Vector3.Dot(forward.normalized, toOther.normalized);
		Debug.DrawRay(rotate_repere.transform.position, forward, Color.green);
		Debug.DrawRay(rotate_repere.transform.position, toOther, Color.blue);
		
		float yold;

		yold = 0;
		// y is scaled by 100 and floored to whole degrees, so 0.057 gives rot 5.
		yactuel = y*100;
		rot = (int)Mathf.Floor(yactuel);
		// LerpAngle clamps its factor to 1, so after the first second of play angle is simply
		// -rot.
		float angle = Mathf.LerpAngle(-yold, 0-rot, Time.time); // axe axe vers, axe angle departee, axe angle finale, axe du temps
		Transform target = null;
		float smooth = 0.3f;
		float distance = 5f;
		float yVelocity = 0;
		float zAngle = Mathf.SmoothDampAngle(helico_enfant2.transform.eulerAngles.z, angle, ref yVelocity, smooth);
		
		// Angles between 5 and 355 count as banked. Outside a cloud they are capped at 10 or 350,
		// and between 5 and 10 or between 350 and 355 the rotation is left unchanged.
		if(zAngle > 5 && zAngle < 355) // crash gestion
		{
			if(dansNuage == false)
			{
				if(zAngle > 10 && zAngle < 180)
				{
					zAngle = 10;
					helico_enfant2.transform.rotation = Quaternion.Euler(new Vector3(0, helico_enfant2.transform.eulerAngles.y, zAngle));
				}
				if(zAngle > 180 && zAngle < 350)
				{
					zAngle = 350;
					helico_enfant2.transform.rotation = Quaternion.Euler(new Vector3(0, helico_enfant2.transform.eulerAngles.y, zAngle));
				}
			}
			else if(dansNuage == true)
			{
				helico_enfant2.transform.rotation = Quaternion.Euler(new Vector3(0, helico_enfant2.transform.eulerAngles.y, zAngle));
				rotate_repere.transform.rotation = Quaternion.Euler(new Vector3(0, helico_enfant2.transform.eulerAngles.y, zAngle));
				
				// Past 55 degrees either way, the first time only, it plays clicSound and raises
				// ExplodeScript2.drapExplos, then after 4 s flags the crash debrief.
				if(zAngle > 55 && zAngle < 305 && !crash)
				{
					crash = true;
					audio.clip = clicSound;
					audio.loop = false;
					audio.Play();
					
					ExplodeScript2.drapExplos = true;
			
					yield return new WaitForSeconds(4);
					
					ArriveeDebriefing.finMissionCrash = true;
					ArriveeDebriefing.ecranCourant=1;
				}
			}
		}
		else
		{
			helico_enfant2.transform.rotation = Quaternion.Euler(new Vector3(0, helico_enfant2.transform.eulerAngles.y, zAngle));
			rotate_repere.transform.rotation = Quaternion.Euler(new Vector3(0, helico_enfant2.transform.eulerAngles.y, zAngle));
		}
		
		yold = rot;

		
		helicopter.transform.Rotate(0.0f, -y*6, 0.0f); // rotation partie gauche quand on avance
		// For the forward step, x 0 gives 0.01 × 1000 + 30 = 40, and floor(40/14) = 2 units along
		// negative local up; x -0.04 gives 0, so no move. The step is skipped during debrief or
		// pause.
		float test2 = (x+0.01f) * 1000 + 30;
		if(ArriveeDebriefing.dansDebriefing == false && d.enPause == false)
		helicopter.transform.Translate(Vector3.up * -Mathf.Floor(test2/14)); // avant ou arrière
	}
	
	public void limit_accelerometre(float x, float y)
	{
			if(x > inclinaison_limit)
				x = inclinaison_limit+inclinaison_init;
		 	if(x < -inclinaison_limit)
				x = -inclinaison_limit-inclinaison_init;
			 if(y > inclinaison_limit)
				x = inclinaison_limit;
			if(y < -inclinaison_limit)
				x = -inclinaison_limit;
	}
	
	void Main () {
		speed = 0;
	}
}
