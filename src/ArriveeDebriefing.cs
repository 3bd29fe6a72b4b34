/*
 * Runs the end-of-mission flow: Update freezes play once any end condition holds, and OnGUI then
 * draws one of seven full-screen debriefing screens chosen by the static ecranCourant. End
 * conditions come from statics kept here (finMission, set when this object touches a collider
 * tagged "arrivee", and finMissionCrash) and from statics of GUI_speed, LimitesTerrain, Triggers
 * and TriggerMeteo. Screen 1 states the outcome, screen 2 computes and itemises the score through
 * CalculPointsMission, screens 3 to 5 share a header with tab links, screen 6 offers a restart,
 * and screen 7 scrolls credits and quits. Every move between screens is a write to ecranCourant,
 * made by BoutonSuivant, LiensDebriefing or a screen method.
 */
using System;
using UnityEngine;

[Serializable]
public class ArriveeDebriefing : MonoBehaviour {
	public GUISkin skin;
	/// <summary>
	/// Compared against GUI_speed.minutes: a value below it counts as on time, a value equal to it
	/// or above counts as late.
	/// </summary>
	public static int limiteTemps = 34;
	
	/// <summary>
	/// Both end flags are static and are read by the screen methods, Update and the scoring.
	/// Statics survive a level reload, so Start has to reset them.
	/// </summary>
	public static bool finMission;
	public static bool finMissionCrash;
	/// <summary>
	/// Indexed with ecranCourant - 1, so screens 1 to 7 need seven textures, each drawn at
	/// 1280x800.
	/// </summary>
	public Texture2D[] menuDebrief;
	/// <summary>
	/// Star images for the four score bands: below 700, 700 to 799, 800 to 899, and 900 or more.
	/// </summary>
	public Texture2D[] etoilesDebrief;
	public Font fontDebrief;
	public Texture2D boutonSuivant;
	/// <summary>
	/// 0 draws nothing. 1 to 7 select a screen in OnGUI. BoutonSuivant may also briefly set 404 or
	/// 405, which OnGUI ignores.
	/// </summary>
	public static int ecranCourant;
	/// <summary>
	/// Index 0 is the background for a penalty row, drawn with black text. Index 1 is the
	/// background for a rewarded row, drawn with white text.
	/// </summary>
	public Texture2D[] boxReussiteObjectif;
	/// <summary>
	/// pointsCumules holds the aircraft, time, fuel and ring points, pointsReussite holds the
	/// obstacle points, and pointsMission is their total plus any success bonus.
	/// </summary>
	public static int pointsMission;
	public static int pointsCumules;
	public static int pointsReussite;
	/// <summary>
	/// When true, the next CalculPointsMission call recomputes the score and clears this flag.
	/// </summary>
	public static bool calculerPoints;
	/// <summary>
	/// Set by Update once play is frozen. Nothing in this class reads it.
	/// </summary>
	public static bool dansDebriefing;
	/// <summary>
	/// Vertical scroll offset of the credits. It starts at 620 and drops by 2 per screen-7 GUI pass
	/// down to -1600.
	/// </summary>
	public static int varDefilCredits;
	public GUIStyle medium60pt;
	public GUIStyle medium20ptBlanc;
	public GUIStyle medium20ptNoir;
	public GUIStyle medium40pt;
	public GUIStyle light18pt;
	public GUIStyle light36pt;
	public GUIStyle light28pt;
	public GUIStyle bold28pt;
	public GUIStyle bold40pt;
	/// <summary>
	/// Guard so EcranDebrief1 writes sonsEI.flagEI only once per component instance.
	/// </summary>
	public bool flag = true;
	public AudioClip clicSound;
	
	/// <summary>
	/// Statics keep their values across Application.LoadLevel, so this reset is needed for a
	/// restart from screen 6 to begin a fresh mission. The credits offset returns to its start
	/// value here as well.
	/// </summary>
	public void Start () {
		finMission = false;
		finMissionCrash = false;
		ecranCourant = 0;
		dansDebriefing = false;
		pointsMission = 0;
		calculerPoints = false;
		varDefilCredits = 620;
	}
	/// <summary>
	/// Only a collider tagged "arrivee" ends the mission as a success candidate. Screen 1 then
	/// decides between success and lateness using the elapsed minutes.
	/// </summary>
	public void OnTriggerEnter (Collider arrivee) {
		if (arrivee.gameObject.tag == "arrivee") {
			finMission = true;
			ecranCourant = 1;
		}
	}
	
	/// <summary>
	/// True while the player holds the slide button in BoutonSuivant. It carries the press across
	/// separate GUI events.
	/// </summary>
	public bool mdown = false;
	public bool update = false;
	
	/// <summary>
	/// Slide-to-confirm button. A press inside rectBouton arms mdown. While armed, the drawn button
	/// follows the mouse between x 188 and 299. Releasing with the mouse past x 330 on screen
	/// applies ecranSuivant. ecranSuivant 0 leaves the screen as it is, 404 reloads the level, and
	/// 405 quits.
	/// </summary>
	public void BoutonSuivant(int ecranSuivant, Rect rectBouton, int buttonY) {	
		bool b = true;
		float mousePosX = Input.mousePosition.x;
		// Input.mousePosition is in screen pixels with the origin at the bottom, and
		// Event.current.mousePosition is in GUI coordinates with the origin at the top. Only the x
		// value of the screen position is used, so the flipped y axis does not matter here.
		if (rectBouton.Contains(Event.current.mousePosition))
		{
			// The return skips drawing the button for the press event itself. It is drawn again on
			// the next GUI event.
			if (Event.current.type == EventType.MouseDown  && mdown == false) {
				mdown = true;
				return;			
			}	
			// Releasing inside the button before reaching the threshold (mouse x minus 100 below
			// 230) disarms it without changing screens.
			if (Event.current.type == EventType.MouseUp && mdown == b && mousePosX - 100 < 230)
				mdown = false;						
		}
		
		// Example: with the mouse at x 350, 350 - 100 = 250. That lies in [188, 300), so the
		// button is drawn at x 250, and 250 is not below 230, so a release here confirms.
		if(mdown) {
			if (!(mousePosX - 100 < 188 || mousePosX - 100 >= 300))
				rectBouton = new Rect(mousePosX - 100,buttonY, 205, 50);
		
			if (!(mousePosX - 100 < 230)) 
				if (Event.current.type == EventType.MouseUp) {
					rectBouton = new Rect(188, buttonY, 205, 50);	
					if (ecranSuivant!=0)
		        		ecranCourant = ecranSuivant;
		        	// ecranCourant was already set to 404 just above. The reload then runs Start,
		        	// which sets it back to 0.
		        	if (ecranSuivant==404)
		        		Application.LoadLevel(Application.loadedLevel);
		        	if (ecranSuivant == 405)
		        		Application.Quit();		
		        	mdown = false;
		        }
	    }
	    
	    GUI.Button(new Rect(rectBouton), boutonSuivant, skin.button);		
    	rectBouton = new Rect(188, buttonY, 205, 50);
	}
	
	/// <summary>
	/// Four invisible tabs (label " ") at fixed 1280-wide layout positions jump straight to screens
	/// 2, 3, 4 and 5. Each click plays clicSound once through the component's AudioSource.
	/// </summary>
	public void LiensDebriefing() {
		if (GUI.Button(new Rect(0, 110, 200, 40), " ", skin.button)) {
			ecranCourant = 2;
			audio.clip = clicSound;
			audio.loop = false;
			audio.Play();		
		}

		if (GUI.Button(new Rect(280, 110, 200, 40), " ", skin.button)) {
			ecranCourant = 3;
			audio.clip = clicSound;
			audio.loop = false;
			audio.Play();		
		}
		if (GUI.Button(new Rect(555, 110, 200, 40), " ", skin.button)) {
			ecranCourant = 4;
			audio.clip = clicSound;
			audio.loop = false;
			audio.Play();		
		}
		if (GUI.Button(new Rect(825, 110, 200, 40), " ", skin.button)) {
			ecranCourant = 5;
			audio.clip = clicSound;
			audio.loop = false;
			audio.Play();		
		}
	}
	
	/// <summary>
	/// Outcome screen. Each matching case redraws the full-screen background, which hides whatever
	/// an earlier case drew. The last match therefore wins, in this order of precedence: crash,
	/// then leaving the map, then running out of fuel, then the arrival and time check.
	/// </summary>
	public void EcranDebrief1() {
		bool b = true;
		if (flag == b){
			sonsEI.flagEI = 4;
			flag = false;
		}
		// Called on every GUI pass while screen 1 is shown, not just once.
		SaveData.SavePref();
		
		// Pinning ecranCourant to 1 keeps the background index at menuDebrief[0].
		ecranCourant = 1;		
		if (finMission == b && GUI_speed.minutes < limiteTemps){
			GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
			GUI.Label(new Rect(317, 90, 600, 60), "Mission réussie", medium60pt);
			GUI.Label(new Rect(255, 470, 785, 100), "consultez attentivement le\n\npour comprendre vos bonnes réactions",light28pt);		
			GUI.Label(new Rect(531, 496, 234, 48), "débriefing", bold28pt);
		}
		
		if (finMission == b && GUI_speed.minutes >= limiteTemps){
			GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
			GUI.Label(new Rect(245, 90, 800, 60), "échec de la mission", medium60pt);
			GUI.Label(new Rect(150, 220, 970, 85), "Vous êtes arrivés trop tard",light36pt);	
			GUI.Label(new Rect(150, 320, 970, 85), "Emma n'a pu être sauvée",light36pt);	
		}
		if (GUI_speed.nbLitres <= 0) {
			GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
			GUI.Label(new Rect(245, 90, 800, 60), "échec de la mission", medium60pt);
			GUI.Label(new Rect(150, 220, 970, 85), "Vous êtes tombés en panne d'essence\net vous vous êtes crashés" ,light36pt);	
			GUI.Label(new Rect(150, 320, 970, 85), "Emma est dans un état critique\net n'a pu être sauvée",light36pt);
		}	

		
		if (LimitesTerrain.limiteMap == b)
		{
			GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
			GUI.Label(new Rect(245, 90, 800, 60), "échec de la mission", medium60pt);
			GUI.Label(new Rect(150, 220, 970, 85), "Vous vous etes eloignés de l'ile, et un dragon\nde l'espace a fait cramer l'helicoptère",light36pt);
			GUI.Label(new Rect(150, 320, 970, 85), "Emma est dans un état critique\net n'a pu être sauvée",light36pt);	

		}
		if(finMissionCrash == b) {
			GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
			GUI.Label(new Rect(245, 90, 800, 60), "échec de la mission", medium60pt);
			GUI.Label(new Rect(150, 220, 970, 85), "Vous avez perdu le contrôle de l'appareil\net n'avez pas survécu à l'accident",light36pt);
			GUI.Label(new Rect(150, 320, 970, 85), "Emma est dans un état critique\net n'a pu être sauvée",light36pt);	
		}
		// All three non-time failures share the same closing text.
		if (GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b || finMissionCrash == b) {
			GUI.Label(new Rect(255, 470, 785, 100), "consultez attentivement le\n\npour éviter de commettre a nouveau ces erreurs",light28pt);		
			GUI.Label(new Rect(531, 496, 234, 48), "débriefing", bold28pt);
		}
		
		BoutonSuivant(2, new Rect(188, 685, 205, 50), 685);
	}
	
	/// <summary>
	/// The score is rebuilt from zero, so repeated calls with calculerPoints set give the same
	/// result for the same flags. Example of a clean run with scoreMission 150: cumulative 100 +
	/// 100 + 100 + 150 = 450, success points 50 + 50 + 25 = 125, and the bonus makes 450 + 125 +
	/// 400 = 975, which earns the top star band.
	/// </summary>
	public void CalculPointsMission() {
		bool b = true;
		if (calculerPoints == b) {
			pointsMission = 0;
			pointsCumules = 0;
			pointsReussite = 0;
			
			// Each criterion is a pair of opposite tests, so exactly one of +100 and -100 applies
			// per criterion.
			if (finMissionCrash == b)
				pointsCumules -= 100;
			if (!finMissionCrash)
				pointsCumules += 100;
				
		
			if (GUI_speed.minutes < limiteTemps)
				pointsCumules += 100;	
			if (GUI_speed.minutes >= limiteTemps)
				pointsCumules -= 100;
	
			if (GUI_speed.nbLitres <= 0) 
				pointsCumules -= 100;
			if (!(GUI_speed.nbLitres <= 0))
				pointsCumules += 100;	
				
			// Ring points from trigger_score are added unchanged and never negated.
			pointsCumules += trigger_score.scoreMission;
	
			// The power-line penalty here uses Triggers.ligneHtTrigger. The screen-2 rows read
			// DessusHtTrigger and SousHtTrigger instead.
			if (Triggers.radioTrigger == b) 	
				pointsReussite -= 50;
			if (!Triggers.radioTrigger) 	
				pointsReussite += 50;
			
			if (Triggers.ligneHtTrigger == b) 	
				pointsReussite -= 50;
			if (!Triggers.ligneHtTrigger) 	
				pointsReussite += 50;
			
			if (TriggerMeteo.passageOrage == b)
				pointsReussite -= 25;
			if (!TriggerMeteo.passageOrage)
				pointsReussite += 25;
			calculerPoints=false;
			
			// Any failure condition drops the 400 bonus. Example: a crash with every other
			// criterion good and 0 ring points gives -100 + 100 + 100 = 100, plus 125, for 225 in
			// total.
			if (GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b || finMissionCrash == b || GUI_speed.minutes >= limiteTemps)
				pointsMission = pointsCumules+pointsReussite;
			else
				pointsMission = pointsCumules + pointsReussite + 400;
		}
	}
	
	/// <summary>
	/// The score is recomputed on every GUI pass because calculerPoints is set just before the
	/// call. The rows drawn afterwards repeat the same tests that CalculPointsMission scores.
	/// </summary>
	public void EcranDebrief2() {
		bool b = true;
		calculerPoints = b;
		CalculPointsMission();

		int nbRings = trigger_score.nbRings;
		int scoreMission = trigger_score.scoreMission;
		int nbRingsTotal = trigger_score.nbRingsTotal;
		
		GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
			
		if (GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b || finMissionCrash == b || GUI_speed.minutes >= limiteTemps)
			GUI.Label(new Rect(180, 7, 500, 50), "échec de la mission", bold40pt);
		else
			GUI.Label(new Rect(180, 7, 500, 50), "Mission réussie", bold40pt);
		
		if(finMissionCrash == b)	{
			GUI.DrawTexture(new Rect(99, 230, 350, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(116, 240, 300, 50), "Etat de l'appareil", medium20ptNoir);
			GUI.Label(new Rect(165, 280, 300, 50), "Dégradations", light18pt);
			GUI.Label(new Rect(320, 280, 300, 50), "Hors service", light18pt);
			GUI.Label(new Rect(333, 240, 300, 50), "- 100 pts", medium20ptNoir);
		}	
		else {
			GUI.DrawTexture(new Rect(99, 230, 350, 45), boxReussiteObjectif[1]);
			GUI.Label(new Rect(116, 240, 300, 50), "Etat de l'appareil", medium20ptBlanc);
			GUI.Label(new Rect(165, 280, 300, 50), "Dégradations", light18pt);
			GUI.Label(new Rect(320, 280, 300, 50), "Parfait état", light18pt);
			GUI.Label(new Rect(333, 240, 300, 50), "+ 100 pts", medium20ptBlanc);		
		}
		
		if (GUI_speed.minutes < limiteTemps) {
			GUI.DrawTexture(new Rect(99, 314, 350, 45), boxReussiteObjectif[1]);
			GUI.Label(new Rect(116, 324, 300, 50), "Temps", medium20ptBlanc);
			GUI.Label(new Rect(333, 324, 300, 50), "+ 100 pts", medium20ptBlanc);
		} 
		if (GUI_speed.minutes >= limiteTemps) {
			GUI.DrawTexture(new Rect(99, 314, 350, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(116, 324, 300, 50), "Temps", medium20ptNoir);
			GUI.Label(new Rect(333, 324, 300, 50), "- 100 pts", medium20ptNoir);
		}
		// This row is drawn at the same spot as the time row above it. After a fuel or map-limit
		// failure it covers that row and shows "+ 0 pts".
		if (GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b) {
			GUI.DrawTexture(new Rect(99, 314, 350, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(116, 324, 300, 50), "Temps", medium20ptNoir);
			GUI.Label(new Rect(333, 324, 300, 50), "+ 0 pts", medium20ptNoir);	
		}
		GUI.Label(new Rect(165, 364, 300, 50), "Votre temps", light18pt);
		GUI.Label(new Rect(365, 364, 300, 50), (GUI_speed.minutes) + " min", light18pt);

		if (GUI_speed.nbLitres <= 0) {
			GUI.DrawTexture(new Rect(99, 400, 350, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(116, 409, 300, 50), "Carburant", medium20ptNoir);
			GUI.Label(new Rect(333, 409, 300, 50), "- 100 pts", medium20ptNoir);
		} 	 
		else {
			GUI.DrawTexture(new Rect(99, 400, 350, 45), boxReussiteObjectif[1]);
			GUI.Label(new Rect(116, 409, 300, 50), "Carburant", medium20ptBlanc);
			GUI.Label(new Rect(333, 409, 300, 50), "+ 100 pts", medium20ptBlanc);
		}   
		GUI.Label(new Rect(165, 450, 300, 50), "Carburant restant", light18pt);
		// Floors to one decimal place. For example, 3.87 L becomes floor(38.7) / 10 = 3.8.
		GUI.Label(new Rect(365, 450, 300, 50), (Mathf.Floor(GUI_speed.nbLitres*10)/10) + " L", light18pt);
		
		GUI.DrawTexture(new Rect(99, 486, 350, 45), boxReussiteObjectif[1]);
		GUI.Label(new Rect(116, 496, 300, 50), "Rings", medium20ptBlanc);
		GUI.Label(new Rect(165, 534, 300, 50), "Obtenus", light18pt);
		GUI.Label(new Rect(333, 496, 300, 50), "+ " + scoreMission + " pts", medium20ptBlanc);
		GUI.Label(new Rect(365, 534, 300, 50), nbRings + " / " + nbRingsTotal, light18pt);
		
		// Three cases share one row position. If both above and below flags are true, the "below"
		// row is drawn last and shows on top.
		if (Triggers.DessusHtTrigger == b)	{
			GUI.DrawTexture(new Rect(581, 230, 547, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(613, 240, 300, 50), "Ligne haute tension", medium20ptNoir);
			GUI.Label(new Rect(1015, 240, 300, 50), "- 50 pts", medium20ptNoir);
			GUI.Label(new Rect(663, 280, 400, 50), "Passage à moins de 100 m au dessus", light18pt);
		}
		if(!Triggers.DessusHtTrigger && !Triggers.SousHtTrigger) {
			GUI.DrawTexture(new Rect(581, 230, 547, 45), boxReussiteObjectif[1]);
			GUI.Label(new Rect(613, 240, 300, 50), "Ligne haute tension", medium20ptBlanc);
			GUI.Label(new Rect(1015, 240, 300, 50), "+ 50 pts", medium20ptBlanc);
			GUI.Label(new Rect(663, 280, 400, 50), "Passage à plus de 100 m au dessus", light18pt);		
		}
		if (Triggers.SousHtTrigger == b) {
			GUI.DrawTexture(new Rect(581, 230, 547, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(613, 240, 300, 50), "Ligne haute tension", medium20ptNoir);
			GUI.Label(new Rect(1015, 240, 300, 50), "- 50 pts", medium20ptNoir);
			GUI.Label(new Rect(663, 280, 300, 50), "Passage en dessous", light18pt);
		}
		
		if (Triggers.radioTrigger == b) {
			GUI.DrawTexture(new Rect(581, 314, 547, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(613, 324, 300, 50), "Antenne radio", medium20ptNoir);
			GUI.Label(new Rect(1015, 324, 300, 50), "- 50 pts", medium20ptNoir);
			GUI.Label(new Rect(663, 364, 300, 50), "Passage à moins de 200 m", light18pt);
		}
		else {
			GUI.DrawTexture(new Rect(581, 314, 547, 45), boxReussiteObjectif[1]);
			GUI.Label(new Rect(613, 324, 300, 50), "Antenne radio", medium20ptBlanc);
			GUI.Label(new Rect(1015, 324, 300, 50), "+ 50 pts", medium20ptBlanc);
			GUI.Label(new Rect(663, 364, 300, 50), "Passage à plus de 200 m", light18pt);		
		}
		
		if (TriggerMeteo.passageOrage == b) {
			GUI.DrawTexture(new Rect(581, 400, 547, 45), boxReussiteObjectif[0]);
			GUI.Label(new Rect(613, 409, 300, 50), "Orage", medium20ptNoir);
			GUI.Label(new Rect(1015, 409, 300, 50), "- 25 pts", medium20ptNoir);
			GUI.Label(new Rect(663, 450, 300, 50), "Passage dans l'orage", light18pt);
		}
		else {
			GUI.DrawTexture(new Rect(581, 400, 547, 45), boxReussiteObjectif[1]);
			GUI.Label(new Rect(613, 409, 300, 50), "Orage", medium20ptBlanc);
			GUI.Label(new Rect(1015, 409, 300, 50), "+ 25 pts", medium20ptBlanc);
			GUI.Label(new Rect(663, 450, 300, 50), "Contournement de l'orage", light18pt);
		}
	
	
		GUI.Label(new Rect(250, 607, 300, 50), pointsCumules + " pts", medium20ptBlanc);
		GUI.Label(new Rect(714, 607, 300, 50), pointsReussite + " pts", medium20ptBlanc);
		GUI.Label(new Rect(1065,607, 300, 50), pointsMission + " pts", medium20ptBlanc);
		
		// The header shows a fixed 1853 added to pointsMission. For example, 975 is displayed as
		// 2828.
		GUI.Label(new Rect(1095, 25, 145, 50), ""+(1853+pointsMission), medium40pt);
		GUI.Label(new Rect(1205, 45, 145, 50), "pts", medium20ptBlanc);
		
		// The bands are contiguous, so exactly one star image is drawn for any score.
		if (pointsMission < 700)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[0]);
		if (pointsMission >= 700 && pointsMission < 800)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[1]);
		if (pointsMission >= 800 && pointsMission < 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[2]);
		if (pointsMission >= 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[3]);
		
		LiensDebriefing();	
		BoutonSuivant(3, new Rect(188, 685, 205, 50), 685);
	}
	
	/// <summary>
	/// Screens 3 to 5 draw only their background, the tabs, the slide button to the next screen and
	/// the shared header. The title uses the same four-condition failure test as the score bonus.
	/// </summary>
	public void EcranDebrief3() {
		bool b = true;
		GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
		
		LiensDebriefing();
		BoutonSuivant(4, new Rect(188, 685, 205, 50), 685);
		
		if (GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b || finMissionCrash == b || GUI_speed.minutes >= limiteTemps)
			GUI.Label(new Rect(180, 7, 500, 50), "échec de la mission", bold40pt);
		else
			GUI.Label(new Rect(180, 7, 500, 50), "Mission réussie", bold40pt);
		GUI.Label(new Rect(1095, 25, 145, 50), ""+(1853+pointsMission), medium40pt);
		GUI.Label(new Rect(1205, 45, 145, 50), "pts", medium20ptBlanc);
		
		if (pointsMission < 700)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[0]);
		if (pointsMission >= 700 && pointsMission < 800)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[1]);
		if (pointsMission >= 800 && pointsMission < 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[2]);
		if (pointsMission >= 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[3]);
	}
	
	/// <summary>
	/// Same layout as screen 3, with the slide button leading to screen 5.
	/// </summary>
	public void EcranDebrief4() {
		bool b = true;
		GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
		
		LiensDebriefing();
		BoutonSuivant(5, new Rect(188, 685, 205, 50), 685);
		
		if (GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b || finMissionCrash == b || GUI_speed.minutes >= limiteTemps)
			GUI.Label(new Rect(180, 7, 500, 50), "échec de la mission", bold40pt);
		else
			GUI.Label(new Rect(180, 7, 500, 50), "Mission réussie", bold40pt);
		GUI.Label(new Rect(1095, 25, 145, 50), ""+(1853+pointsMission), medium40pt);
		GUI.Label(new Rect(1205, 45, 145, 50), "pts", medium20ptBlanc);
		
		if (pointsMission < 700)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[0]);
		if (pointsMission >= 700 && pointsMission < 800)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[1]);
		if (pointsMission >= 800 && pointsMission < 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[2]);
		if (pointsMission >= 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[3]);
	}
	
	/// <summary>
	/// Same layout as screen 3, with the slide button leading to screen 6.
	/// </summary>
	public void EcranDebrief5() {
		bool b = true;
		GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
		
		LiensDebriefing();
		BoutonSuivant(6, new Rect(188, 685, 205, 50), 685);
		
		if (GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b || finMissionCrash == b || GUI_speed.minutes >= limiteTemps)
			GUI.Label(new Rect(180, 7, 500, 50), "échec de la mission", bold40pt);
		else
			GUI.Label(new Rect(180, 7, 500, 50), "Mission réussie", bold40pt);
		GUI.Label(new Rect(1095, 25, 145, 50), ""+(1853+pointsMission), medium40pt);
		GUI.Label(new Rect(1205, 45, 145, 50), "pts", medium20ptBlanc);
		
		if (pointsMission < 700)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[0]);
		if (pointsMission >= 700 && pointsMission < 800)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[1]);
		if (pointsMission >= 800 && pointsMission < 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[2]);
		if (pointsMission >= 900)
			GUI.DrawTexture(new Rect(891, 27, 145, 45), etoilesDebrief[3]);
	}
	
	public void EcranDebrief6() {
		GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
		// The slide button here passes 404, so confirming it reloads the level through Start's
		// reset.
		BoutonSuivant(404, new Rect(188, 257, 205, 30), 257);
		if (GUI.Button(new Rect(188, 477, 205, 30), boutonSuivant, skin.button)){}
		// The invisible area at the bottom opens the credits.
		if (GUI.Button(new Rect(506, 638, 295, 65), "", skin.button))
			ecranCourant = 7;
	}
	
	/// <summary>
	/// The scroll advances per OnGUI call, not per second, so Time.timeScale being 0 does not stop
	/// it. Unity can call OnGUI more than once per frame, so the speed in frames varies.
	/// </summary>
	public void EcranDebrief7() {
		GUI.DrawTexture(new Rect(0,0,1280,800), menuDebrief[ecranCourant-1]);
		
		// 620 - 2k reaches -1600 exactly after k = 1110 passes, which is why the equality test at
		// the end is met.
		if (varDefilCredits > -1600)
			varDefilCredits -= 2;
	
		// Each heading and its names sit at fixed offsets from varDefilCredits, so every row moves
		// together. At the start value 620, the first heading sits at y 809, just below the
		// 800-pixel screen.
		GUI.Label(new Rect(135, varDefilCredits + 189, 600, 100), "Développeurs", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 219, 600, 100), "Alice DUPONT - Bruno LEROY", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 278, 600, 100), "Game Designer et intégrateur AS3", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 308, 600, 100), "Claire MOREAU", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 366, 600, 100), "Infographistes 3D", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 396, 800, 100), "David FONTAINE - Elise GARNIER - Bruno LEROY\nFabien ROUSSEL - Gaëlle PERRIN - Hugo BERNARD - Inès CARON", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 485, 600, 100), "Character & level designer", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 515, 600, 100), "Jules FAURE", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 574, 600, 100), "Illustrateurs", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 604, 600, 100), "Jules FAURE - Karim LEMAIRE - Gaëlle PERRIN", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 662, 600, 100), "Graphistes user interface", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 692, 600, 100), "Inès CARON - Léa MERCIER", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 751, 600, 100), "Sound Designer (Licence NTS)", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 781, 800, 100), "Manon ROGER - Noé BARBIER - Olivier GAUTIER\nPierre LAMBERT - Quentin MASSON", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 869, 600, 100), "Conception", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 899, 1000, 100), "Rose COLIN - Samuel VIDAL - Claire MOREAU - Théo RENAUD\nInès CARON - Ursula BRUN - Léa MERCIER - Wendy HUET\nJules FAURE - Bruno LEROY - Xavier PICARD - Hugo BERNARD\nGaëlle PERRIN - Yasmine ROLLAND - Alice DUPONT - Fabien ROUSSEL\nDavid FONTAINE - Elise GARNIER - Karim LEMAIRE - Zoé BRUNET", medium20ptNoir);
		
		
		GUI.Label(new Rect(135, varDefilCredits + 1077, 600, 100), "Ralrerix", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 1107, 600, 100), "Adrien CLEMENT - Brigitte ARNAUD", medium20ptNoir);
		
		GUI.Label(new Rect(135, varDefilCredits + 1165, 600, 100), "Equipe pédagogique", medium20ptBlanc);
		GUI.Label(new Rect(135, varDefilCredits + 1195, 800, 100), "Cédric HUBERT - Diane LEFORT - Emile GIRAUD\nFlora BOYER - Gilles NOEL - Hélène POIRIER - Igor MEUNIER\nJoëlle CHEVALIER - Kevin BOUCHER - Lina Marie JACOB - Marius LEGRAND\nNadia COSTE - Oscar PAGES - Paula DA SILVA\nRaphaël BOULANGER - Sophie Anne RIVIERE - Tristan VALLEE DUMONT", medium20ptNoir);
	
		// At -1600 the last block sits at y -405, fully scrolled off, and the application quits.
		if(varDefilCredits == -1600)
			Application.Quit();
	}
	/// <summary>
	/// Style colours are reset on every call, before any screen draws with them.
	/// </summary>
	public void OnGUI () {
		medium60pt.normal.textColor = Color.white;
		light18pt.normal.textColor = Color.black;
		medium20ptBlanc.normal.textColor = Color.white;
		medium20ptNoir.normal.textColor = Color.black;
		medium40pt.normal.textColor = Color.white;
		
		// Values without a case, such as 0 during play, draw nothing.
		switch(ecranCourant)
        	{
        		case 1 : EcranDebrief1();break;
        		case 2 : EcranDebrief2();break;
        		case 3 : EcranDebrief3();break;
        		case 4 : EcranDebrief4();break;
        		case 5 : EcranDebrief5();break;
        		case 6 : EcranDebrief6();break;
        		case 7 : EcranDebrief7();break;
        	}
	}
	
	/// <summary>
	/// Checked every frame. While any end condition holds, the game stays frozen and the speed
	/// slider stays at zero. It does not set ecranCourant.
	/// </summary>
	public void Update () {
		bool b = true;
		if (finMission == b || GUI_speed.nbLitres <= 0 || LimitesTerrain.limiteMap == b || finMissionCrash == b) {
			// Time.timeScale 0 stops time-scaled updates and physics, but OnGUI and the credits
			// scroll keep running.
			Time.timeScale = 0;
			TriggerMeteo.zoneNuage = false;
			TriggerMeteo.zonePluie = false;
			dansDebriefing = true;
			android_helico2.sliderSpeed = 0;
		}
	}

}
