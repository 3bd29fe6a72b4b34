using System.Linq;
using UnityEngine;

/// <summary>
/// The mission scene, built in code as the editor's scene held it: the objects, their components and the
/// public fields that the scripts read. The flight goes along -z from the start; the hazards that a turn
/// reaches stand to its sides.
/// </summary>
public static class Scene
{
    public static void Load()
    {
        Host.SceneLoader = level => Build();
        Host.Load(0);
    }

    static GameObject Obj(string name, Vector3 position, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }

    static GameObject Shown(string name, Vector3 position, Transform parent = null)
    {
        var g = Obj(name, position, parent);
        g.AddComponent<Renderer>().material = new Material { name = name };
        return g;
    }

    static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger)
    {
        var g = Obj(name, position);
        g.tag = tag;
        var c = g.AddComponent<Collider>();
        c.size = size;
        c.isTrigger = trigger;
        return g;
    }

    // A zone from the ground up, 1000 high, across the flight.
    static GameObject Zone(string tag, float x, float z, float width = 200, float depth = 40)
    {
        return Box(tag, tag, new Vector3(x, 500, z), new Vector3(width, 1000, depth), true);
    }

    static Texture2D Tex(string name) { return new Texture2D { name = name }; }
    static Texture2D[] Texs(string name, int count) { return Enumerable.Range(0, count).Select(i => Tex($"{name}[{i}]")).ToArray(); }
    static Material[] Mats(string name, int count) { return Enumerable.Range(0, count).Select(i => new Material { name = $"{name}[{i}]" }).ToArray(); }
    static AudioClip Clip(string name, float length = 1) { return new AudioClip { name = name, length = length }; }

    static Camera Cam(string name, Vector3 position, Transform parent = null)
    {
        return Obj(name, position, parent).AddComponent<Camera>();
    }

    static void Build()
    {
        var skin = new GUISkin { name = "skin" };
        Box("ground", "terrain", new Vector3(0, -50, 0), new Vector3(20000, 100, 20000), false);

        // The helicopter, standing just clear of the ground.
        var heli = Box("helicopter", "Player", new Vector3(0, 2.5f, 0), new Vector3(10, 4, 10), false);
        heli.AddComponent<Rigidbody>().useGravity = false;
        heli.AddComponent<AudioSource>();
        var h = heli.transform;
        var enfant1 = Shown("helico_enfant1", h.position, h);
        var enfant2 = Shown("helico_enfant2", h.position, h);
        var rotor1 = Shown("rotor_principal", h.position + new Vector3(0, 2, 0), h);
        var rotor2 = Shown("rotor_secondaire", h.position + new Vector3(0, 1, 6), h);
        var helices = rotor1.AddComponent<AffichageHelices>();
        helices.helicePetiteVitesse = Shown("helicePetiteVitesse", rotor1.transform.position, rotor1.transform);
        helices.heliceGrandeVitesse = Shown("heliceGrandeVitesse", rotor1.transform.position, rotor1.transform);
        var repere = Obj("rotate_repere", h.position, h);
        var cockpit = Shown("cockpit", h.position, h);
        var pivot = Obj("cameraPivot", h.position, h);
        var camera2 = Cam("camera2", h.position + new Vector3(0, 1, -1), pivot.transform);
        var planPluie = Shown("planPluie", camera2.transform.position, camera2.transform);
        var planNuage = Shown("planNuage", camera2.transform.position, camera2.transform);
        var helicoOk = Shown("HelicoOk", h.position, h);
        var helicoDestroy = Obj("HelicoDestroy", h.position, h);
        helicoDestroy.AddComponent<Rigidbody>().useGravity = false;
        for (int i = 0; i < 4; i++)
        {
            var piece = Shown($"debris[{i}]", h.position + new Vector3(i - 1.5f, 0, 0), helicoDestroy.transform);
            if (i < 2) piece.AddComponent<Rigidbody>().useGravity = false;
        }
        var cible = Obj("cibleCrash", h.position, h);

        var camera1 = Cam("camera1", h.position + new Vector3(5, 5, 0));
        camera1.gameObject.AddComponent<cam_suivi>().camera1 = camera1;
        camera1.gameObject.GetComponent<cam_suivi>().helicopter = heli;
        var cameraCrash = Cam("cameraCrash", Vector3.zero);
        cameraCrash.enabled = false;
        cameraCrash.depth = 1;
        cameraCrash.gameObject.AddComponent<cameraCrash>();
        var miniMap = Cam("cameraMiniMap", new Vector3(0, -6800, 0));
        miniMap.depth = -1;
        miniMap.gameObject.AddComponent<CamMiniMap>().helico = heli;
        var camSwitch = Obj("camSwitch", Vector3.zero).AddComponent<cam_switch>();
        camSwitch.camera1 = camera1;
        camSwitch.camera2 = camera2;
        camSwitch.helico = helicoOk;
        camSwitch.cockpit = cockpit;

        // The storm's lightning and the explosion, as templates that are copied.
        var eclair = Shown("prefabTonnerre", new Vector3(300, 600, -1000));
        eclair.active = false;
        var explosion = Shown("explosion", Vector3.zero);
        explosion.AddComponent<TimedObjectDestructor>().timeOut = 3;
        explosion.active = false;

        var helico2 = heli.AddComponent<android_helico2>();
        helico2.helicopter = heli;
        helico2.helico_enfant1 = enfant1;
        helico2.helico_enfant2 = enfant2;
        helico2.rotor_principal = rotor1;
        helico2.rotor_secondaire = rotor2;
        helico2.rotate_repere = repere;
        helico2.camera2 = camera2;
        helico2.cameraPivot = pivot;
        helico2.helicoSound = Clip("helicoSound");
        helico2.helicoSoundStart = Clip("helicoSoundStart");
        helico2.clicSound = Clip("clicSound");
        helico2.crashSound = Clip("crashSound");
        var trigAssiette = Zone("trigAssiette", 0, -900, 7000);
        // Turned a quarter about y, so the random move along its own z slides it across the flight.
        trigAssiette.transform.rotation = Quaternion.Euler(0, 90, 0);
        var triggers = heli.AddComponent<Triggers>();
        triggers.transTrigAssiette = trigAssiette;
        triggers.texZoneInterdite = Tex("texZoneInterdite");
        var meteo = heli.AddComponent<TriggerMeteo>();
        meteo.planNuage = planNuage;
        meteo.planPluie = planPluie;
        meteo.materialsPluie = Mats("materialsPluie", 8);
        meteo.texPluie = Texs("texPluie", 8);
        heli.AddComponent<LimitesTerrain>().texSortieIle = Tex("texSortieIle");
        heli.AddComponent<trigger_score>();
        var debrief = heli.AddComponent<ArriveeDebriefing>();
        debrief.skin = skin;
        debrief.menuDebrief = Texs("menuDebrief", 7);
        debrief.etoilesDebrief = Texs("etoilesDebrief", 4);
        debrief.fontDebrief = new Font { name = "fontDebrief" };
        debrief.boutonSuivant = Tex("boutonSuivant");
        debrief.boxReussiteObjectif = Texs("boxReussiteObjectif", 2);
        debrief.clicSound = Clip("clicSound");
        var crash = heli.AddComponent<Crash>();
        crash.camera1 = camera1;
        crash.camera2 = camera2;
        crash.cameraCrash = cameraCrash;
        crash.helico = heli;
        crash.target = cible.transform;
        crash.crashSound = Clip("crashSound");
        heli.AddComponent<DebriefSpecial>();
        var explode = heli.AddComponent<ExplodeScript2>();
        explode.helicoCasseTemplate = helicoDestroy;
        explode.explosionTemplate = explosion;
        explode.HelicoOk = helicoOk;
        explode.Cockpit = cockpit;
        explode.HelicoDestroy = helicoDestroy;
        heli.AddComponent<SaveData>();

        // The HUD.
        var hud = Obj("HUD", Vector3.zero);
        var gui = hud.AddComponent<GUI_speed>();
        gui.skin = skin;
        gui.texGuiRadio = Tex("texGuiRadio");
        gui.affHudMiniMap = Tex("affHudMiniMap");
        gui.affHudTour = Tex("affHudTour");
        gui.affGuiMap = Tex("affGuiMap");
        gui.affGuiAssiette = Texs("affGuiAssiette", 38);
        gui.texAssietteHS = Tex("texAssietteHS");
        gui.affGuiOutils = Texs("affGuiOutils", 8);
        gui.affGuiCamera = Texs("affGuiCamera", 2);
        gui.affGuiFuel = Texs("affGuiFuel", 7);
        gui.affGuiPoids = Texs("affGuiPoids", 9);
        gui.affGuiMeteo = Texs("affGuiMeteo", 4);
        gui.texGuiBox = Tex("texGuiBox");
        gui.texSpeedPlus = Tex("texSpeedPlus");
        gui.texSpeedMoins = Tex("texSpeedMoins");
        gui.texNuage = Tex("texNuage");
        gui.helico = heli;
        gui.altimetrePetiteAiguille = Texs("altimetrePetiteAiguille", 10);
        gui.altimetreMoyenneAiguille = Texs("altimetreMoyenneAiguille", 10);
        gui.altimetreGrandeAiguille = Texs("altimetreGrandeAiguille", 10);
        gui.affGuiAltimetre = Tex("affGuiAltimetre");
        gui.affGuiChrono = Tex("affGuiChrono");
        gui.rotate_repere = repere;
        var pause = hud.AddComponent<d>();
        pause.skin = skin;
        pause.menuPause = Texs("menuPause", 2);
        pause.tramePause = Tex("tramePause");
        hud.AddComponent<fpsMeter>();

        var joystick = Obj("joystick", Vector3.zero);
        joystick.AddComponent<JoystickGUI>();
        joystick.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 150, 150);
        joystick.AddComponent<Joystick>();

        // Sound and scenery.
        var sons = Obj("sonsEI", Vector3.zero);
        sons.AddComponent<AudioSource>();
        var ei = sons.AddComponent<sonsEI>();
        ei.approcheEiSound = Clip("approcheEiSound");
        ei.dansEiSound = Clip("dansEiSound");
        ei.sortieEiSound = Clip("sortieEiSound");
        ei.arriveeSound = Clip("arriveeSound");
        ei.arriveeSoundSpec = Clip("arriveeSoundSpec");
        var sonOB = Obj("SonOB", Vector3.zero);
        sonOB.AddComponent<AudioSource>();
        var ob = sonOB.AddComponent<SonOB>();
        ob.soundOBStart = Clip("soundOBStart");
        ob.soundOB = Clip("soundOB");
        var voix = Obj("Brigitte", Vector3.zero);
        voix.AddComponent<AudioSource>();
        var brigitte = voix.AddComponent<Brigitte>();
        brigitte.soundBrigitte1 = Clip("soundBrigitte1");
        brigitte.soundBrigitte2 = Clip("soundBrigitte2");
        brigitte.soundBrigitte4 = Clip("soundBrigitte4");
        brigitte.soundBrigitte5 = Clip("soundBrigitte5");
        brigitte.soundManager3 = Clip("soundManager3");
        var orageSon = Obj("OrageSon", Vector3.zero);
        orageSon.AddComponent<AudioSource>();
        var tonnerreSon = orageSon.AddComponent<OrageSon>();
        tonnerreSon.orageSound1 = Clip("orageSound1", 5);
        tonnerreSon.orageSound2 = Clip("orageSound2", 5);
        var vol = Obj("sonHelicoVol", Vector3.zero);
        vol.AddComponent<AudioSource>();
        vol.AddComponent<sonHelicoVol>().helicoSound = Clip("helicoSound");

        var docteur = Shown("docteur", h.position, h);
        docteur.AddComponent<AudioSource>();
        docteur.AddComponent<Animation>();
        var doc = docteur.AddComponent<animationDeclench>();
        for (int i = 1; i <= 6; i++) typeof(animationDeclench).GetField("medSound_" + i).SetValue(doc, Clip("medSound_" + i));
        doc.soundDoc1 = Clip("soundDoc1");
        doc.soundDoc10 = Clip("soundDoc10");
        doc.soundDoc11 = Clip("soundDoc11");
        doc.texOreille = Tex("texOreille");
        var tgv = Shown("tgv", new Vector3(-400, 5, -600));
        tgv.AddComponent<AudioSource>();
        tgv.AddComponent<Animation>();
        tgv.AddComponent<tgvDeclench>().sonTgv = Clip("sonTgv", 5);
        Shown("arbre", new Vector3(-60, 10, -300)).AddComponent<BillboardArbre>().target = camera1.transform;
        Shown("nuage", new Vector3(60, 400, -500)).AddComponent<BillboardNuage>().target = camera1.transform;
        Shown("skydome", Vector3.zero).AddComponent<skydomescript>();
        var orage = Shown("orage", new Vector3(300, 600, -1000));
        var tonnerre = orage.AddComponent<Tonnerre>();
        tonnerre.materialsOrage = Mats("materialsOrage", 8);
        tonnerre.orage = orage;
        tonnerre.prefabTonnerre = eclair.transform;
        tonnerre.soundTonnerre = Clip("soundTonnerre");

        // The flight straight ahead: rings, then the zones one after another, then the arrival.
        for (int i = 0; i < 3; i++)
        {
            var ring = Shown($"ring{i + 1}", new Vector3(0, 207, -100 - 50 * i));
            var anneau = Box($"ring{i + 1}Trigger", "ring", ring.transform.position, new Vector3(60, 60, 10), true);
            anneau.transform.parent = ring.transform;
        }
        Zone("vent", 0, -300, 200, 60);
        Zone("zoneEI", 0, -400, 200, 100);
        Zone("dansEI", 0, -400, 200, 30);
        string[] passage = { "antenneDroite", "antenneGauche", "Brigitte1", "Brigitte2", "Brigitte4", "Brigitte5", "Manager3", "trigRadio", "dessusHT" };
        for (int i = 0; i < passage.Length; i++) Zone(passage[i], 0, -500 - 40 * i, 200, 10);
        Zone("meteoPluie", 0, -960);
        Zone("zonePluie", 0, -1000);
        Zone("meteoOrage", 0, -1045, 200, 30);
        Zone("zoneNuage", 0, -1150, 200, 150);
        Zone("arrivee", 0, -1350, 400, 60);

        // To the side, where a turn reaches them: +x after a right turn, -x after a left one, +z behind.
        Zone("sousHT", 150, 0, 20, 200);
        Zone("collLigneHT", 250, 0, 20, 200);
        Zone("trigZoneInterdite", 400, 0, 100, 200);
        Zone("limiteMap1", 700, 0, 200, 400);
        Zone("limiteMap2", 1000, 0, 200, 400);
        Box("pylone", "trigPoteauHT", new Vector3(-200, 500, 0), new Vector3(20, 1000, 200), false);
        Box("mouton", "mouton", new Vector3(0, 500, 250), new Vector3(200, 1000, 20), false);
    }
}
