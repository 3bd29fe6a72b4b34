/*
 * Draws the in-game HUD: a speed slider and readout shared with android_helico2's static fields, a
 * pause toggle, a camera toggle through the static vueOnboard, and five buttons that pick one
 * instrument panel to draw in the outilX/outilY rectangle. Each frame, Update calls every
 * Afficher* method, and each one clears the other flags when its own is set. The altimeter and
 * attitude methods also refresh distanceToGround and angleAssiette, which OnGUI reads later in the
 * same frame to draw. Pausing changes the global Time.timeScale and AudioListener.pause, so it
 * freezes the whole game and not just this panel.
 */
using UnityEngine;

[System.Serializable]
public class GUI_speed_save : MonoBehaviour
{
	public	GUISkin 		skin;
	public	Texture2D 		texGuiVent;
	public	Texture2D 		texGuiRadio;
	public	Texture 		affGuiMap;
	/// <summary>
	/// OnGUI picks an attitude texture by index from 0 to 22, so this array needs at least 23
	/// entries. Index 0 is also the attitude button's icon.
	/// </summary>
	public	Texture2D[]		affGuiAssiette;
	
	public bool enableVent		= false;
	public bool enableRadio		= false;
	public bool enableAltimetre	= false;
	public bool enableAssiette	= false;
	public bool enableCarburant = false;
	public bool enableMap 		= false;
	public bool enableChrono 	= false;
	public bool enableEtatHelico= false;
	public bool enablePoidsHelico = false;
	
	
	public GameObject helico;
	/// <summary>
	/// Static, so other scripts can read the camera choice without holding a reference. The Camera
	/// button flips it.
	/// </summary>
	public static bool vueOnboard;
	
	/// <summary>
	/// Every panel draws into this same rectangle, so two panel flags that are true at once would
	/// overlap on screen.
	/// </summary>
	public int outilX 			= 10;
	public int outilY 			= 290;
	
	public float outilWidth 	= 77;
	public float outilHeight 	= 77;
	
	/// <summary>
	/// Decides whether the pause button pauses or resumes.
	/// </summary>
	bool enPause = false;
	
	//distance sol
	public	RaycastHit hit;
	/// <summary>
	/// Written only by AfficherAltimetre. If the downward raycast misses, it keeps its last value.
	/// </summary>
	public	float distanceToGround;
	
	//Assiette
	public float angleAssiette;
	/// <summary>
	/// The right axis of this object gives the attitude angle. It must be assigned whenever the
	/// attitude panel is enabled, or AfficherAssiette throws.
	/// </summary>
	public	GameObject	rotate_repere;
	
	
	void Start () {
		
		// Time.timeScale is global and persists across scene loads, so a scene entered while
		// paused would otherwise stay frozen.
		Time.timeScale = 1;//remise en marche du temps et donc du jeu
		
		enPause = false;
		
		// All panels start hidden, whatever values were set in the Inspector.
		enableVent		= false;
		enableRadio		= false;
		enableAltimetre	= false;
		enableAssiette	= false;
		enableCarburant = false;
		enableMap 		= false;
		enableChrono 	= false;
		enableEtatHelico= false;
		enablePoidsHelico = false;
	}
	
	//Fonctions pour le jeu mis en pause et réactivé-----------------
	public void MettreEnPause() {
		// At a time scale of 0, FixedUpdate and any deltaTime-based motion stop. OnGUI keeps
		// running, so the pause button can still resume the game.
		Time.timeScale = 0;
		AudioListener.pause = true;
		enPause = true;
	}
	
	
	public void ReprendreJeu() {
		Time.timeScale = 1;
		AudioListener.pause = false;
		enPause = false;
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, once for each GUI event. A button returns true only
	/// on the event that completes its click.
	/// </summary>
	void OnGUI() {
		//Slider et indication au dessus de la map pour la vitesse
		android_helico2.sliderSpeed = GUI.VerticalSlider (new Rect(Screen.width - 20 , Screen.height - 120 , 200, 100), android_helico2.sliderSpeed, android_helico2.vmax, 1);
		// 3.6 converts m/s to km/h: a currentSpeed of 10 shows as 36 KM/H. The second line shows
		// the speed chosen on the slider.
		GUI.Box(new Rect(Screen.width - 200, 0 , 200, 80),Mathf.Round(android_helico2.currentSpeed*3.6f)+" KM/H\n"+Mathf.Round(android_helico2.sliderSpeed*3.6f));
		
		//Bouton pause pour mettre en pause le jeu
		if (GUI.Button(new Rect(10, 500, 50, 50),"| |")){
			if (enPause == false) MettreEnPause();
			else ReprendreJeu();
		}
		
		//changement camera Casque ou haubans
		if (GUI.Button(new Rect(60, 500, 50, 50),"Caméra")){
			// Other scripts read this flag to choose between the onboard and external views.
			if(vueOnboard == false) vueOnboard = true;
			else vueOnboard = false;
		}
		
		//JEU---------------------------------------------
		//Liens pour afficher les différentes fenêtre du jeu
		if (GUI.Button(new Rect(10, 10, 100, 100), texGuiVent, skin.button)){
			enableVent 		= true;
			enableRadio 	= false;
			enableAssiette  = false;
			enableMap 		= false;
			enableAltimetre	= false;
		}
		
		if (GUI.Button(new Rect(10, 110, 100, 100), texGuiRadio, skin.button)){
			enableRadio 	= true;
			enableVent 		= false;
			enableAssiette  = false;
			enableMap 		= false;
			enableAltimetre	= false;
		}
		
		if (GUI.Button(new Rect(110, 110, 100, 100), affGuiAssiette[0], skin.button)){
			enableAssiette  = true;
			enableVent 		= false;
			enableRadio		= false;
			enableMap 		= false;
			enableAltimetre	= false;
		}
		
		if (GUI.Button(new Rect(110, 10, 100, 100), "map")){
			enableMap 		= true;
			enableAssiette  = false;
			enableVent 		= false;
			enableRadio 	= false;
			enableAltimetre = false;
		}
		
		if (GUI.Button(new Rect(210, 10, 100, 100), "altimètre")){
			enableAltimetre = true;
			enableMap 		= false;
			enableAssiette  = false;
			enableVent 		= false;
			enableRadio 	= false;
		}
		
		//------------------FIN JEU--------------------
		
		//affichage outil GUI VENT-----------------
		if (enableVent==true)
		{
			GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight), "Vent");	
		}
		
		//affichage outil GUI RADIO-----------------
		if (enableRadio==true )
		{
			GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight), "Radio");	
		}
		
		//affichage outil GUI MAP-----------------
		if (enableMap==true )
		{
			GUI.DrawTexture(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiMap);
		}
		
		//affichage outil GUI ASSIETTE-----------------
		if (enableAssiette == true )
		{
			// The bands are 4 degrees wide, starting at -46, so index = floor((angle + 46) / 4).
			// For example, 0 falls in [-2, 2) and gives index 11, and 45 gives index 22. Because
			// angleAssiette ranges from -90 to 90, any value outside [-46, 46) draws nothing.
			if(angleAssiette >=-46 && angleAssiette <-42)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[0]);
			else if(angleAssiette >=-42 && angleAssiette <-38)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[1]);
			else if(angleAssiette >=-38 && angleAssiette <-34)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[2]);
			else if(angleAssiette >=-34 && angleAssiette <-30)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[3]);
			else if(angleAssiette >=-30 && angleAssiette <-26)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[4]);
			else if(angleAssiette >=-26 && angleAssiette <-22)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[5]);
			else if(angleAssiette >=-22 && angleAssiette <-18)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[6]);
			else if(angleAssiette >=-18 && angleAssiette <-14)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[7]);
			else if(angleAssiette >=-14 && angleAssiette <-10)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[8]);
			else if(angleAssiette >=-10 && angleAssiette <-6)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[9]);
			else if(angleAssiette >=-6 && angleAssiette <-2)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[10]);
			else if(angleAssiette >=-2 && angleAssiette <2)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[11]);
			else if(angleAssiette >=2 && angleAssiette <6)
				GUI.Box(new Rect(outilX, outilY, outilWidth, outilHeight),affGuiAssiette[12]);
			else if(angleAssiette >=6 && angleAssiette <10)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[13]);
			else if(angleAssiette >=10 && angleAssiette <14)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[14]);
			else if(angleAssiette >=14 && angleAssiette <18)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[15]);
			else if(angleAssiette >=18 && angleAssiette <22)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[16]);
			else if(angleAssiette >=22 && angleAssiette <26)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[17]);
			else if(angleAssiette >=26 && angleAssiette <30)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[18]);
			else if(angleAssiette >=30 && angleAssiette <34)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[19]);
			else if(angleAssiette >=34 && angleAssiette <38)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[20]);
			else if(angleAssiette >=38 && angleAssiette <42)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[21]);
			else if(angleAssiette >=42 && angleAssiette <46)
				GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight),affGuiAssiette[22]);
			
		}
		
		//affichage outil GUI ALTIMETRE-----------------
		if (enableAltimetre ==true)
		{
			float alti = distanceToGround;
			// Flooring keeps the label to whole metres: 12.7 shows as "12 m".
			alti = Mathf.FloorToInt(alti);
			GUI.Box(new Rect(outilX,outilY, outilWidth, outilHeight), "" + alti + " m");
		}
	}
	
	/// <summary>
	/// Update calls this every frame. When its own flag is set, it clears all eight other flags.
	/// Update calls the methods in a fixed order, so if two flags are set at once, the earlier
	/// method in that order wins.
	/// </summary>
	public void AfficherVent () 
	{
		bool vent = true;
		if(enableVent == vent)
		{
			enableRadio 	= false;
			enableAltimetre = false;
			enableAssiette 	= false;
			enableCarburant = false;
			enableMap 		= false;
			enableChrono 	= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
		}
	}
	
	
	public void AfficherRadio ()
	{
		bool radio = true;
		if(enableRadio == radio)
		{
			enableVent 		= false;
			enableAltimetre = false;
			enableAssiette 	= false;
			enableCarburant = false;
			enableMap 		= false;
			enableChrono 	= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
		}
	}
	
	
	public float AfficherAltimetre ()
	{
		bool altimetre = true;
		if(enableAltimetre == altimetre)
		{
			enableVent 		= false;
			enableRadio 	= false;
			enableAssiette 	= false;
			enableCarburant = false;
			enableMap 		= false;
			enableChrono 	= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
			
			// The ray has no length limit and uses the default layers. On a miss the method
			// returns 0, but distanceToGround keeps its previous value, so the display shows the
			// last measured height.
			if (Physics.Raycast (helico.transform.position, -Vector3.up, out hit)) 
			{			
				distanceToGround = hit.distance ;//mesure entre helico et sol alti_oleron
				return distanceToGround;
			}
		}
		return 0f;
	}
	
	public float AfficherAssiette ()
	{
		bool assiette = true;
		if(enableAssiette == assiette)
		{
			enableVent 		= false;
			enableRadio 	= false;
			enableAltimetre = false;
			enableCarburant = false;
			enableMap 		= false;
			enableChrono 	= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
			
			// The dot product of the right axis with world up is the sine of the roll, and
			// multiplying it by 90 maps level flight to 0 and a vertical right axis to 90. For
			// example, a 30° roll gives 0.5 × 90 = 45, which selects band [42, 46), index 22.
			Vector3 axeDroit = rotate_repere.transform.right;//pour les rotation faite sur l'axe x
			Vector3 v_up = new Vector3(0, 1, 0);//vecteur up horizontal
			angleAssiette = Vector3.Dot(axeDroit.normalized,v_up.normalized)*90;
			return angleAssiette;
		}
		return 0f;
	}
	
	public void AfficherCarburant ()
	{
		bool carburant = true;
		if(enableCarburant == carburant)
		{
			enableVent 		= false;
			enableRadio 	= false;
			enableAltimetre = false;
			enableAssiette 	= false;
			enableMap 		= false;
			enableChrono 	= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
		}
	}
	
	public void AfficherMap ()
	{
		bool map = true;
		if(enableMap == map)
		{
			enableVent 		= false;
			enableRadio 	= false;
			enableAltimetre = false;
			enableAssiette 	= false;
			enableCarburant = false;
			enableChrono 	= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
		}
	}
	
	public void AfficherChrono ()
	{
		bool chrono = true;
		if(enableChrono == chrono)
		{
			enableVent 		= false;
			enableRadio 	= false;
			enableAltimetre = false;
			enableAssiette 	= false;
			enableCarburant = false;
			enableMap 		= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
		}
	}
	
	public void AfficherEtatHelico ()
	{
		bool chrono = true;
		if(enableEtatHelico == chrono)
		{
			enableVent 		= false;
			enableRadio 	= false;
			enableAltimetre = false;
			enableAssiette 	= false;
			enableCarburant = false;
			enableMap 		= false;
			enableChrono 	= false;
			enableEtatHelico= false;
			enablePoidsHelico = false;
		}
	}
	
	public void AfficherPoidsHelico ()
	{
		bool chrono = true;
		if(enablePoidsHelico == chrono)
		{
			enableVent 		= false;
			enableRadio 	= false;
			enableAltimetre = false;
			enableAssiette 	= false;
			enableCarburant = false;
			enableMap 		= false;
			enableChrono 	= false;
			enableEtatHelico= false;
		}
	}
	
	/// <summary>
	/// The altitude and attitude values refresh only here, and only while their panel is selected,
	/// so a panel that was hidden first shows the value from its last refresh.
	/// </summary>
	void Update ()
	{
		AfficherVent();
		AfficherRadio();
		AfficherAltimetre();
		AfficherAssiette();
		AfficherCarburant();
		AfficherMap();
		AfficherChrono();
		AfficherEtatHelico();
		AfficherPoidsHelico();
	}

}
