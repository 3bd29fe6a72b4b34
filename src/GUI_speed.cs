/*
 * Draws a helicopter HUD with Unity's immediate-mode GUI and keeps a mission clock and a fuel
 * level running. OnGUI draws a cloud overlay, a speed slider with ±10 km/h buttons, a camera-view
 * toggle, seven tool buttons and a zero-padded clock, then one Afficher* method for the selected
 * tool. Start resets the clock, fuel and empty mass and starts ChronoMission, which advances the
 * chrono in scaled time. Update burns fuel in proportion to the square of
 * android_helico2.currentSpeed and requests a debrief screen once the tank is empty. State is
 * shared through statics: outilSelectionne, vueOnboard, nbLitres and android_helico2.sliderSpeed.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class GUI_speed : MonoBehaviour
{

    public GUISkin skin;
    public GUIStyle couleurTexte;
    public GUIStyle styleSlider;
    public GUIStyle styleSliderThumb;
    public GUIStyle light11pt;
    public GUIStyle light11ptAltim;
    public GUIStyle light18pt;
    public GUIStyle medium16pt;
    public GUIStyle medium20pt;

    public Texture2D texGuiRadio;

    public Texture2D affHudMiniMap;
    public Texture2D affHudTour;
    public Texture affGuiMap;
    public Texture2D[] affGuiAssiette;
    public Texture2D texAssietteHS;
    public Texture2D[] affGuiOutils;
    public Texture2D[] affGuiCamera;
    public Texture2D[] affGuiFuel;
    public Texture2D[] affGuiPoids;
    public Texture2D[] affGuiMeteo;

    public Texture2D texGuiBox;
    public Texture2D texSpeedPlus;
    public Texture2D texSpeedMoins;
    public Texture2D texNuage;
    public float positionBoxVitesse;

    public float hauteurJauge;
    public GameObject helico;
    public static bool vueOnboard;
    /// <summary>
    /// ChronoMission waits 1/accelerationTemps seconds per tick, so at 10 the clock gains one
    /// second every 0.1 s and runs ten times faster than real time.
    /// </summary>
    public static float accelerationTemps = 10.0f;
    public static int outilSelectionne;

    /// <summary>
    /// Pixel rectangle shared by the three altimeter needle layers.
    /// </summary>
    public static float outilX=112;
    public static float outilY=546;
    public static float outilWidth=164;
    public static float outilHeight=164;

    /// <summary>
    /// Square rectangle for the round dial that each tool draws.
    /// </summary>
    public static float tourOutilX=88;
    public static float tourOutilY=523;
    public static float tourOutilDim=210;

    /// <summary>
    /// Rectangle of the tool bar image drawn under every dial.
    /// </summary>
    public static float barreOutilsX=77;
    public static float barreOutilsY=460;
    public static float barreOutilWidth=287;
    public static float barreOutilHeight=281;

    public Texture2D[] altimetrePetiteAiguille;
    public Texture2D[] altimetreMoyenneAiguille;
    public Texture2D[] altimetreGrandeAiguille;
    public Texture2D affGuiAltimetre;

    public int chrono;
    public static int minutes;
    public int secondes;
    public Texture affGuiChrono;
    public GUIStyle light40pt;

    public static float poidsPersonne=70.0f;
    public static float nbPersonnes=2.0f;
    public static float charge=12.0f; //bagages de 6kg + radio ~ 6kg
    public static float capaciteReservoir=30.0f;
    public static float masseHelicoMax=2900;
    public static float masseHelico;
    public static float nbLitres;
    /// <summary>
    /// Evaluated once at type initialization, while masseHelico and nbLitres are still 0, so it
    /// holds 0*1.25 + 0 + 2*70 + 12 = 152; Start does not recompute it.
    /// </summary>
    public static float masseHelicoCharge=nbLitres*1.25f+masseHelico+nbPersonnes*poidsPersonne+charge;

    /// <summary>
    /// One-shot flag: Update requests the fuel debrief only while it is true, then clears it.
    /// </summary>
    public bool lancerDebriefPanneFuel;

    public RaycastHit hit;
    /// <summary>
    /// Keeps its last value when a downward raycast finds no collider tagged "terrain".
    /// </summary>
    public float distanceToGround;
    public float altitude;

    public float angleAssiette;
    public GameObject rotate_repere;

    /// <summary>
    /// Resets per-mission state; restoring timeScale to 1 lets WaitForSeconds in ChronoMission
    /// count again.
    /// </summary>
    public virtual void Start()
    {
        chrono=0;
        minutes=0;
        Time.timeScale = 1.0f;
        masseHelico=1400;
        nbLitres=23.0f;
        lancerDebriefPanneFuel=true;
        StartCoroutine(ChronoMission());
        vueOnboard=false;
        couleurTexte.normal.textColor=Color.white;
        light11pt.normal.textColor=Color.white;
        light18pt.normal.textColor=Color.white;
        outilSelectionne=1;
        // Components are divided by 256, not 255, so each channel lands slightly below x/255.
        Color couleurtexteAltimetre = new Color(88.0f/256.0f,88.0f/256.0f,90.0f/256.0f,255.0f/255.0f);
        light11ptAltim.normal.textColor=couleurtexteAltimetre;
        Color medium=new Color(60.0f/256.0f,150.0f/256.0f,190.0f/256.0f);
        medium16pt.normal.textColor=medium;
        medium20pt.normal.textColor=medium; 

        // The speed slider starts each mission at 0.
        android_helico2.sliderSpeed = 0;
    }

    public virtual IEnumerator ChronoMission()
    {	
		// Runs for the whole mission; the pause stops it, as it sets timeScale to 0.
		while(true)
		{	
			// WaitForSeconds counts scaled time, so the clock freezes whenever timeScale is 0;
			// 1/accelerationTemps is a float division because accelerationTemps is a float.
			yield return new WaitForSeconds(1 / accelerationTemps);
			chrono = chrono+1;
			if (chrono<60)
			{
				minutes=0;
				secondes=chrono;				
			}
			// Integer division splits the count: chrono 135 gives minutes 2 and secondes 15; below
			// 60 both branches give the same result.
			if (chrono>=60)
			{
				minutes=chrono/60;
				secondes=chrono-minutes*60;
			}		
		}
    }

	/// <summary>
	/// Blinks couleurTexte once: if white, waits 0.2 s and turns it red, and since it is then red
	/// the second test also passes, waits 0.2 s more and turns it back to white. If started while
	/// red, only the second half runs. Update starts a new one each frame while the warning flag is
	/// set, so many can overlap.
	/// </summary>
	public virtual IEnumerator SwitchColor()
	{
		if(couleurTexte.normal.textColor==Color.white)
		{
			yield return new WaitForSeconds(.2f);
			couleurTexte.normal.textColor=Color.red;
		}	
		if(couleurTexte.normal.textColor==Color.red)
		{
			yield return new WaitForSeconds(.2f);
			couleurTexte.normal.textColor=Color.white;
		}	
	}    

	public virtual void OnGUI()
    {
        // The whole HUD, input included, is skipped while in the debriefing or while d.enPause is
        // true.
        if(!ArriveeDebriefing.dansDebriefing && !d.enPause)
        {
            // TRIGGER POUR NUAGES
            if (TriggerMeteo.zoneNuage == true && vueOnboard==false)
			{
                Color couleurNuage = GUI.color;
                couleurNuage.a = TriggerMeteo.alphaNuage;
                GUI.color = couleurNuage;
	        	GUI.DrawTexture(new Rect(0,0,1280,800),texNuage);
			}

			if (TriggerMeteo.zoneNuage == false)
			{
                Color couleurNuage = GUI.color;
                couleurNuage.a = TriggerMeteo.alphaNuage;
                GUI.color = couleurNuage;
	        	GUI.DrawTexture(new Rect(0,0,1280,800),texNuage);
			}

            // VITESSE
			Color couleurGui = GUI.color;
			// GUI.color persists between draw calls, so alpha is reset to 1 to keep the cloud
			// transparency off every widget drawn after this.
			couleurGui.a=1.0f;
			GUI.color = couleurGui;
			// Replaces the slider styles of the active GUI skin, so the styles apply to every
			// vertical slider drawn from here on.
			GUI.skin.verticalSliderThumb=styleSliderThumb;
			GUI.skin.verticalSlider=styleSlider;
			// Both sliders read and write sliderSpeed. Passing vmax as the top value and 0 as the
			// bottom puts full speed at the top.
			android_helico2.sliderSpeed=GUILayout.VerticalSlider(android_helico2.sliderSpeed, android_helico2.vmax, 0.0f);
			android_helico2.sliderSpeed=GUI.VerticalSlider (new Rect ((Screen.width-170), 270, 70, 200), android_helico2.sliderSpeed,android_helico2.vmax,0.0f);

			// Maps speed to a y position: 0 gives 500, vmax gives 300 and half of vmax gives 400;
			// the box and labels are drawn 50 px above it.
			positionBoxVitesse=-200*android_helico2.sliderSpeed/ android_helico2.vmax+500;
			GUI.DrawTexture(new Rect(Screen.width-228,positionBoxVitesse-50,60,40),texGuiBox);
			// Speed is in m/s and ×3.6 gives km/h: 25 m/s shows as 90.
			GUI.Label (new Rect (Screen.width-225, positionBoxVitesse-50, 50, 40), Mathf.Round(android_helico2.sliderSpeed*3.6f).ToString(), light18pt);
			GUI.Label (new Rect (Screen.width-225, positionBoxVitesse+22-50, 50, 40), "km/h", light11pt);			

			// The plus and minus images are drawn here; the clickable buttons below are separate
			// empty-label rectangles 50 px lower.
			GUI.DrawTexture(new Rect((Screen.width-158),227,48,43),texSpeedPlus);
			GUI.DrawTexture(new Rect((Screen.width-158),470,48,43),texSpeedMoins);

			if(GUI.Button(new Rect((Screen.width-158),520,48,43),string.Empty,skin.button))
			{
                // 2.7777777 m/s is 10 km/h. The guard keeps the speed from going negative.
                if (!(android_helico2.sliderSpeed < 2.7777777f))
                    android_helico2.sliderSpeed -= 2.7777777f;
			}
			if(GUI.Button(new Rect(((Screen.width-158)),277,48,43),string.Empty,skin.button))
			{
                // Steps up only while at least 10 km/h below vmax, so the speed never passes vmax:
                // with vmax 50 and speed 48 nothing happens.
                if (!(android_helico2.sliderSpeed > android_helico2.vmax - 2.7777777f))
                    android_helico2.sliderSpeed += 2.7777777f;
			}

            // POUR TESTER L'ONBOARD
            if(GUI.Button(new Rect(68,708,67,42),string.Empty,skin.button))
            {
                // Flips between outside and onboard view; the icon below shows affGuiCamera[0] for
                // outside and [1] for onboard.
                if (vueOnboard==false)
                    vueOnboard=true;
                else 
                    vueOnboard=false;
            }

            if (vueOnboard==false)
            {
                GUI.DrawTexture(new Rect(52,680,102,99),affGuiCamera[0]);
            }
            if (vueOnboard==true)
            {
                GUI.DrawTexture(new Rect(52,680,102,99),affGuiCamera[1]);
            }

            // BOUTONS PHYSIQUES
            if(GUI.Button(new Rect(102,480,48,48),string.Empty,skin.button))
            {
                // Each of the seven buttons stores a tool number from 1 to 7, which picks both the
                // Afficher* method and the affGuiOutils bar image.
                outilSelectionne=1;
            }
            if(GUI.Button(new Rect(161,461,48,48),string.Empty,skin.button))
            {
                outilSelectionne=2;
            }  
            if(GUI.Button(new Rect(220,468,48,48),string.Empty,skin.button))
            {
                outilSelectionne=3;
            }
            if(GUI.Button(new Rect(270,502,48,48),string.Empty,skin.button))
            {
                outilSelectionne=4;
            }
            if(GUI.Button(new Rect(305,552,48,48),string.Empty,skin.button))
            {
                outilSelectionne=5;
            }
            if(GUI.Button(new Rect(313,613,48,48),string.Empty,skin.button))
            {
                outilSelectionne=6;
            }
            if(GUI.Button(new Rect(300,670,48,48),string.Empty,skin.button))
            {
                outilSelectionne=7;
            }
        
            //CHRONO
            GUI.DrawTexture(new Rect(Screen.width-230,45,176,63),affGuiChrono);

            // Pads each part to two digits: 3 min 7 s shows "03:07", 12 min 7 s shows "12:07".
            if(minutes<10)
            {
                if(secondes<10)
                    GUI.Label(new Rect(Screen.width-200,50,176,63),"0"+minutes+":0"+secondes,light40pt);
                else
                    GUI.Label(new Rect(Screen.width-200,50,176,63),"0"+minutes+":"+secondes,light40pt);
            }
            else
            {
                if(secondes<10)
                    GUI.Label(new Rect(Screen.width-200,50,176,63),minutes+":0"+secondes,light40pt);
                else
                    GUI.Label(new Rect(Screen.width-200,50,176,63),minutes+":"+secondes,light40pt);
            }


            // FONCTIONS DISPLAY

            int outil = outilSelectionne;
            // Any value outside 1–7 falls to default, which shows bar image 0 and the plain dial,
            // so affGuiOutils needs at least 8 entries.
            switch (outil)
            {
                case 1: AfficherVent(); break;
                case 2 : AfficherPoidsHelico(); break;
                case 3 : AfficherMap(); break;
                case 4: AfficherCarburant(); break;
                case 5: AfficherAssiette(); break;
                case 6: AfficherAltimetre(); break;
                case 7: AfficherRadio(); break;
                default:
                GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[0]);
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affHudTour);
                break;
            }
        }
    }

    /// <summary>
    /// Each Afficher* method first draws the bar image for the selected tool, then its dial on top;
    /// later draws cover earlier ones.
    /// </summary>
    public virtual void AfficherVent()
    {
        GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[outilSelectionne]);

        // If sun and rain are both set, both dials are drawn and the rain dial ends up on top.
        if(TriggerMeteo.triggerSoleil==true)
        {
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiMeteo[0]);
        }
        if(TriggerMeteo.triggerPluie==true)
        {
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiMeteo[1]);
        }
        // The storm dial is drawn over the sun or rain dial; the plain dial only when there is no
        // weather at all. affGuiMeteo index 2 is never used.
        if(TriggerMeteo.triggerOrage==true)
        {
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiMeteo[3]);
        }
        else if(!TriggerMeteo.triggerSoleil && !TriggerMeteo.triggerPluie)
        {  
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affHudTour);  
        }
    }

    public virtual void AfficherRadio()
    {
        GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[outilSelectionne]);

        GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),texGuiRadio);        

    }

    public virtual void AfficherAltimetre()
    {
        GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[outilSelectionne]);

        RaycastHit[] hit = null;
        // Casts straight down from the helicopter through every collider on the ray.
        hit = Physics.RaycastAll(helico.transform.position,-Vector3.up);
        for (int i = 0; i < hit.Length; i++) // On parcourt toutes les collisions du tableau
        {
            // When several terrain hits come back, the distance from the last one in the array is
            // kept.
            RaycastHit hits = hit[i];
            if(hits.collider.tag=="terrain")
                this.distanceToGround = hits.distance; // Et on récupère la distance au sol
        }
        this.altitude= distanceToGround;

        // Floors to whole metres, so the label and needle indices use integers.
        altitude=Mathf.FloorToInt(altitude);

        GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiAltimetre);

        GUI.Label(new Rect(138,587,45,15),altitude.ToString()+" M",light11ptAltim);
        // Each needle reads one digit of the altitude: 1234 m gives small index 123%10 = 3, medium
        // 12%10 = 2, large 1%10 = 1, so each needle array needs 10 textures.
        float smallneedle=Mathf.Floor(altitude/10);
        GUI.DrawTexture(new Rect(outilX,outilY,outilWidth,outilHeight),altimetrePetiteAiguille[(int)(smallneedle)%10]);
        float normalneedle=Mathf.Floor(altitude/100);
        GUI.DrawTexture(new Rect(outilX,outilY,outilWidth,outilHeight),altimetreMoyenneAiguille[(int)(normalneedle)%10]);
        float bigneedle=Mathf.Floor(altitude/1000);
        GUI.DrawTexture(new Rect(outilX,outilY,outilWidth,outilHeight),altimetreGrandeAiguille[(int)(bigneedle)%10]);
    }

    public virtual void AfficherAssiette()
    {
        GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[outilSelectionne]);

        GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affHudTour);

        // When Triggers.assietteTrigger is set, the live indicator is replaced by image 37 and a
        // centred 520-px banner, so affGuiAssiette needs 38 entries.
        if (Triggers.assietteTrigger==false)
        {
            Vector3 rotate_repere_vec = rotate_repere.transform.right;
            Vector3 repere_vec = new Vector3(0, 1, 0);
            // The dot product of the marker's right axis with world up is the sine of the roll,
            // scaled to ±90: level gives 0, a 30° roll gives 45, and right pointing straight up
            // gives 90.
            angleAssiette = Vector3.Dot(rotate_repere_vec.normalized, repere_vec.normalized) * 90;

            // The 37 tests cut −92.5..92.5 into contiguous half-open 5-unit bands, so exactly one
            // image is drawn: index = (angle + 90) / 5 rounded, e.g. 45 falls in [42.5, 47.5) and
            // draws image 27, and 90 draws image 36.
            if (!(angleAssiette<-92.5f || angleAssiette>=-87.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[0]);
            if (!(angleAssiette<-87.5f || angleAssiette>=-82.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[1]);
            if (!(angleAssiette<-82.5f || angleAssiette>=-77.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[2]);
            if (!(angleAssiette<-77.5f || angleAssiette>=-72.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[3]);
            if (!(angleAssiette<-72.5f || angleAssiette>=-67.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[4]);
            if (!(angleAssiette<-67.5f || angleAssiette>=-62.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[5]);
            if (!(angleAssiette<-62.5f || angleAssiette>=-57.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[6]);
            if (!(angleAssiette<-57.5f || angleAssiette>=-52.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[7]);
            if (!(angleAssiette<-52.5f || angleAssiette>=-47.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[8]);
            if (!(angleAssiette<-47.5f || angleAssiette>=-42.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[9]);
            if (!(angleAssiette<-42.5f || angleAssiette>=-37.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[10]);
            if (!(angleAssiette<-37.5f || angleAssiette>=-32.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[11]);
            if (!(angleAssiette<-32.5f || angleAssiette>=-27.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[12]);
            if (!(angleAssiette<-27.5f || angleAssiette>=-22.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[13]);
            if (!(angleAssiette<-22.5f || angleAssiette>=-17.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[14]);
            if (!(angleAssiette<-17.5f || angleAssiette>=-12.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[15]);
            if (!(angleAssiette<-12.5f || angleAssiette>=-7.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[16]);
            if (!(angleAssiette<-7.5f || angleAssiette>=-2.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[17]);
            if (!(angleAssiette<-2.5f || angleAssiette>=2.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[18]);
            if (!(angleAssiette<2.5f || angleAssiette>=7.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[19]);
            if (!(angleAssiette<7.5f || angleAssiette>=12.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[20]);
            if (!(angleAssiette<12.5f || angleAssiette>=17.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[21]);
            if (!(angleAssiette<17.5f || angleAssiette>=22.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[22]);
            if (!(angleAssiette<22.5f || angleAssiette>=27.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[23]);
            if (!(angleAssiette<27.5f || angleAssiette>=32.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[24]);
            if (!(angleAssiette<32.5f || angleAssiette>=37.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[25]);
            if (!(angleAssiette<37.5f || angleAssiette>=42.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[26]);
            if (!(angleAssiette<42.5f || angleAssiette>=47.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[27]);
            if (!(angleAssiette<47.5f || angleAssiette>=52.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[28]);
            if (!(angleAssiette<52.5f || angleAssiette>=57.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[29]);
            if (!(angleAssiette<57.5f || angleAssiette>=62.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[30]);
            if (!(angleAssiette<62.5f || angleAssiette>=67.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[31]);
            if (!(angleAssiette<67.5f || angleAssiette>=72.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[32]);
            if (!(angleAssiette<72.5f || angleAssiette>=77.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[33]);
            if (!(angleAssiette<77.5f || angleAssiette>=82.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[34]);
            if (!(angleAssiette<82.5f || angleAssiette>=87.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[35]);
            if (!(angleAssiette<87.5f || angleAssiette>=92.5f))
                GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim), affGuiAssiette[36]);
        }
        else
        {
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiAssiette[37]);
            GUI.DrawTexture(new Rect(Screen.width/2-260,100,520,162),texAssietteHS);
        }  
    }

    public virtual void AfficherCarburant()
    {
        GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[outilSelectionne]);
    
        // Seven gauge images split the tank in 19ths: with 30 L the bounds are about 1.58, 6.32,
        // 11.05, 15.79, 20.53 and 25.26 L, so the starting 23 L shows affGuiFuel[1] and below 1.58
        // L shows affGuiFuel[6].
        if(nbLitres<capaciteReservoir/19) 
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiFuel[6]);
        if(nbLitres<capaciteReservoir*4/19 && nbLitres>= capaciteReservoir/19) 
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiFuel[5]);
        if(nbLitres<capaciteReservoir*7/19 && nbLitres>=capaciteReservoir*4/19 )
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiFuel[4]);
        if(nbLitres<capaciteReservoir*10/19 && nbLitres>= capaciteReservoir*7/19) 
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiFuel[3]);
        if(nbLitres<capaciteReservoir*13/19 && nbLitres>=capaciteReservoir*10/19) 
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiFuel[2]);
        if(nbLitres<capaciteReservoir*16/19 && nbLitres>=capaciteReservoir*13/19)
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiFuel[1]);
        if(nbLitres>=capaciteReservoir*16/19) 
            GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiFuel[0]);

        // The label shows whole litres, floored: 22.9 L reads "22 L".
        GUI.Label(new Rect(168,655,50,50),Mathf.FloorToInt(nbLitres).ToString()+" L",medium16pt);
    }


    public virtual void AfficherMap()
    {
        GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[outilSelectionne]);
    
        // The map is drawn before the minimap frame, so the frame overlays it.
        GUI.DrawTexture(new Rect(138,574,115,115),affGuiMap);   

        GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affHudMiniMap);
    }

    public virtual void AfficherPoidsHelico()
    {
        GUI.DrawTexture(new Rect(barreOutilsX,barreOutilsY,barreOutilWidth,barreOutilHeight),affGuiOutils[outilSelectionne]);

        // Always draws weight image 8; no mass field is read here.
        GUI.DrawTexture(new Rect(tourOutilX,tourOutilY,tourOutilDim,tourOutilDim),affGuiPoids[8]);
    }

    public virtual void Update()
    {
        // Starts another blink coroutine on every frame the limit warning is set.
        if(LimitesTerrain.messageAvertissementLimite==true)
            StartCoroutine(SwitchColor());

        if(nbLitres>0)
        {
            // Burn per frame is deltaTime × speed² × 1.25 / 72000: at 50 m/s that is about 0.043 L
            // per second of scaled time. It follows timeScale but not accelerationTemps, and the
            // last step can go below 0 until the next frame clamps it.
            nbLitres-=Time.deltaTime*android_helico2.currentSpeed*android_helico2.currentSpeed*1.25f/72000;
        }
        else
        {
            nbLitres=0;
            if(lancerDebriefPanneFuel==true)
            {
                // Requests debrief screen 1 once when the tank first reads empty; later empty
                // frames only keep nbLitres at 0.
                ArriveeDebriefing.ecranCourant=1;
                lancerDebriefPanneFuel=false;
            }
        }
    }
}
