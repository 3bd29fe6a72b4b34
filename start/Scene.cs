/*
 * Builds the mission's objects in code, registers that build with Host as its scene loader and
 * then loads level 0. Build goes in order: first the ground and the helicopter with its child
 * parts, then the cameras and the two copied templates. Next it attaches each script and fills the
 * public fields the script reads, then the HUD, the sounds and the scenery. Last come the trigger
 * zones along -z and the hazards to the sides. Small helpers make every object: a bare one, one
 * with a renderer and a material of its own name, tagged boxes and zones, and scripts whose art
 * fields get named blank placeholders.
 */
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
        // The loader ignores the level number and always builds this same scene; it is set first
        // so it is already in place when Host.Load(0) runs.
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
        // Each shown object gets its own material named after the object, which is the name the
        // screen command prints.
        g.AddComponent<Renderer>().material = new Material { name = name };
        return g;
    }

    static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger)
    {
        var g = Obj(name, position);
        // The tag is set on the box's own object, and so is the trigger flag, which decides
        // whether overlaps raise trigger messages or collision messages in Physics.Step.
        g.tag = tag;
        var c = g.AddComponent<Collider>();
        c.size = size;
        c.isTrigger = trigger;
        return g;
    }

    // A zone from the ground up, 1000 high, across the flight.
    static GameObject Zone(string tag, float x, float z, float width = 200, float depth = 40)
    {
        // The centre sits at y 500 and the box is 1000 high, so it spans y 0 to 1000; with the
        // defaults, a zone at z -960 covers z -980 to -940 and x -100 to 100.
        return Box(tag, tag, new Vector3(x, 500, z), new Vector3(width, 1000, depth), true);
    }

    /// <summary>
    /// Elements are named with their index, such as "texPluie[0]", so the screen output tells them
    /// apart.
    /// </summary>
    static Texture2D[] Texs(string name, int count) { return Enumerable.Range(0, count).Select(i => new Texture2D { name = $"{name}[{i}]" }).ToArray(); }
    static Material[] Mats(string name, int count) { return Enumerable.Range(0, count).Select(i => new Material { name = $"{name}[{i}]" }).ToArray(); }

    // Adds the script with a blank placeholder, named after its field, for each texture, clip, font or skin.
    static T Add<T>(GameObject g) where T : Component
    {
        var script = g.AddComponent<T>();
        // Only public fields still null after AddComponent are filled, and only those whose type
        // derives from UnityEngine.Object (System is not imported) and is neither a Component nor
        // a GameObject.
        foreach (var f in typeof(T).GetFields())
            if (f.GetValue(script) == null && typeof(Object).IsAssignableFrom(f.FieldType) && !typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(GameObject))
            {
                // This requires each such field type to have a public parameterless constructor.
                var art = (Object)System.Activator.CreateInstance(f.FieldType);
                // The placeholder takes the field's name, so a draw of it shows which field it
                // came from.
                art.name = f.Name;
                f.SetValue(script, art);
            }
        return script;
    }

    static T Sound<T>(string name) where T : Component
    {
        var g = Obj(name, Vector3.zero);
        // The AudioSource is added before Add<T>, so the object already carries a source when the
        // script is attached.
        g.AddComponent<AudioSource>();
        return Add<T>(g);
    }

    static Camera Cam(string name, Vector3 position, Transform parent = null)
    {
        return Obj(name, position, parent).AddComponent<Camera>();
    }

    static void Build()
    {
        // The ground is solid, not a trigger, and spans y -100 to 0.
        Box("ground", "terrain", new Vector3(0, -50, 0), new Vector3(20000, 100, 20000), false);

        // The helicopter, standing just clear of the ground.
        var heli = Box("helicopter", "Player", new Vector3(0, 2.5f, 0), new Vector3(10, 4, 10), false);
        // Without gravity the body keeps its spot: its box spans y 0.5 to 4.5, leaving 0.5 above
        // the ground's top.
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
        // The camera hangs under the pivot, 1 up and 1 back, so turning the pivot swings it round
        // the helicopter.
        var camera2 = Cam("camera2", h.position + new Vector3(0, 1, -1), pivot.transform);
        // The rain and cloud planes are children of camera2 and move with it.
        var planPluie = Shown("planPluie", camera2.transform.position, camera2.transform);
        var planNuage = Shown("planNuage", camera2.transform.position, camera2.transform);
        var helicoOk = Shown("HelicoOk", h.position, h);
        var helicoDestroy = Obj("HelicoDestroy", h.position, h);
        helicoDestroy.AddComponent<Rigidbody>().useGravity = false;
        // Four debris pieces at x offsets -1.5, -0.5, 0.5 and 1.5 under the broken-helicopter
        // object; only the first two get a gravity-free body.
        for (int i = 0; i < 4; i++)
        {
            var piece = Shown($"debris[{i}]", h.position + new Vector3(i - 1.5f, 0, 0), helicoDestroy.transform);
            if (i < 2) piece.AddComponent<Rigidbody>().useGravity = false;
        }
        var cible = Obj("cibleCrash", h.position, h);

        var camera1 = Cam("camera1", h.position + new Vector3(5, 5, 0));
        var suivi = camera1.gameObject.AddComponent<cam_suivi>();
        suivi.camera1 = camera1;
        suivi.helicopter = heli;
        var cameraCrash = Cam("cameraCrash", Vector3.zero);
        // Starts off; depth 1 puts it over camera1's default 0 once it is enabled.
        cameraCrash.enabled = false;
        cameraCrash.depth = 1;
        cameraCrash.gameObject.AddComponent<cameraCrash>();
        var miniMap = Cam("cameraMiniMap", new Vector3(0, -6800, 0));
        // Depth -1 makes every other camera draw over the mini map.
        miniMap.depth = -1;
        miniMap.gameObject.AddComponent<CamMiniMap>().helico = heli;
        var camSwitch = Obj("camSwitch", Vector3.zero).AddComponent<cam_switch>();
        camSwitch.camera1 = camera1;
        camSwitch.camera2 = camera2;
        camSwitch.helico = helicoOk;
        camSwitch.cockpit = cockpit;

        // The storm's lightning and the explosion, as prefabs that are copied.
        var eclair = Host.Prefab(Shown("prefabTonnerre", new Vector3(300, 600, -1000)));
        eclair.AddComponent<TimedObjectDestructor>();
        var explosion = Host.Prefab(Shown("explosion", Vector3.zero));
        // The explosion's destructor gets a timeOut of 3, while the lightning keeps the default.
        explosion.AddComponent<TimedObjectDestructor>().timeOut = 3;

        var helico2 = Add<android_helico2>(heli);
        helico2.helicopter = heli;
        helico2.helico_enfant1 = enfant1;
        helico2.helico_enfant2 = enfant2;
        helico2.rotor_principal = rotor1;
        helico2.rotor_secondaire = rotor2;
        helico2.rotate_repere = repere;
        helico2.camera2 = camera2;
        helico2.cameraPivot = pivot;
        // Width 7000 and the default depth 40 give a box of x -3500 to 3500 and z -920 to -880.
        var trigAssiette = Zone("trigAssiette", 0, -900, 7000);
        // Turned a quarter about y, so the random move along its own z slides it across the flight.
        trigAssiette.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Only transTrigAssiette is set by hand; the script's art fields come as placeholders from
        // Add.
        Add<Triggers>(heli).transTrigAssiette = trigAssiette;
        var meteo = heli.AddComponent<TriggerMeteo>();
        meteo.planNuage = planNuage;
        meteo.planPluie = planPluie;
        meteo.materialsPluie = Mats("materialsPluie", 8);
        meteo.texPluie = Texs("texPluie", 8);
        Add<LimitesTerrain>(heli);
        heli.AddComponent<trigger_score>();
        var debrief = Add<ArriveeDebriefing>(heli);
        debrief.menuDebrief = Texs("menuDebrief", 7);
        debrief.etoilesDebrief = Texs("etoilesDebrief", 4);
        debrief.boxReussiteObjectif = Texs("boxReussiteObjectif", 2);
        var crash = Add<Crash>(heli);
        crash.camera1 = camera1;
        crash.camera2 = camera2;
        crash.cameraCrash = cameraCrash;
        crash.helico = heli;
        crash.target = cible.transform;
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
        var gui = Add<GUI_speed>(hud);
        gui.affGuiAssiette = Texs("affGuiAssiette", 38);
        gui.affGuiOutils = Texs("affGuiOutils", 8);
        gui.affGuiCamera = Texs("affGuiCamera", 2);
        gui.affGuiFuel = Texs("affGuiFuel", 7);
        gui.affGuiPoids = Texs("affGuiPoids", 9);
        gui.affGuiMeteo = Texs("affGuiMeteo", 4);
        gui.helico = heli;
        gui.altimetrePetiteAiguille = Texs("altimetrePetiteAiguille", 10);
        gui.altimetreMoyenneAiguille = Texs("altimetreMoyenneAiguille", 10);
        gui.altimetreGrandeAiguille = Texs("altimetreGrandeAiguille", 10);
        gui.rotate_repere = repere;
        Add<d>(hud).menuPause = Texs("menuPause", 2);
        hud.AddComponent<fpsMeter>();

        var joystick = Obj("joystick", Vector3.zero);
        joystick.AddComponent<JoystickGUI>();
        // Relies on JoystickGUI having added the GUITexture; the 150 by 150 inset sits at the
        // screen's corner, and Joystick maps a press at (112.5, 37.5) to (0.5, -0.5).
        joystick.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 150, 150);
        joystick.AddComponent<Joystick>();

        // Sound and scenery.
        Sound<sonsEI>("sonsEI");
        Sound<SonOB>("SonOB");
        Sound<Brigitte>("Brigitte");
        var orageSon = Sound<OrageSon>("OrageSon");
        // Both thunder clips are set to 5 s, up from the placeholder's default of 1 s.
        orageSon.orageSound1.length = orageSon.orageSound2.length = 5;
        Sound<sonHelicoVol>("sonHelicoVol");
        var docteur = Shown("docteur", h.position, h);
        docteur.AddComponent<AudioSource>();
        docteur.AddComponent<Animation>();
        Add<animationDeclench>(docteur);
        var tgv = Shown("tgv", new Vector3(-400, 5, -600));
        tgv.AddComponent<AudioSource>();
        tgv.AddComponent<Animation>();
        // The train's clip is likewise set to 5 s long.
        Add<tgvDeclench>(tgv).sonTgv.length = 5;
        // The tree and the cloud below both face camera1's transform.
        Shown("arbre", new Vector3(-60, 10, -300)).AddComponent<BillboardArbre>().target = camera1.transform;
        Shown("nuage", new Vector3(60, 400, -500)).AddComponent<BillboardNuage>().target = camera1.transform;
        Shown("skydome", Vector3.zero).AddComponent<skydomescript>();
        var orage = Shown("orage", new Vector3(300, 600, -1000));
        var tonnerre = Add<Tonnerre>(orage);
        tonnerre.materialsOrage = Mats("materialsOrage", 8);
        tonnerre.orage = orage;
        // The storm copies the lightning template by its transform.
        tonnerre.prefabTonnerre = eclair.transform;

        // The flight straight ahead: rings, then the zones one after another, then the arrival.
        for (int i = 0; i < 3; i++)
        {
            // Rings at y 207 and z -100, -150 and -200; each trigger is 60 by 60 by 10, spanning y
            // 177 to 237.
            var ring = Shown($"ring{i + 1}", new Vector3(0, 207, -100 - 50 * i));
            var anneau = Box($"ring{i + 1}Trigger", "ring", ring.transform.position, new Vector3(60, 60, 10), true);
            // Box makes the trigger unparented at the ring's position, and it is hung under the
            // ring afterwards.
            anneau.transform.parent = ring.transform;
        }
        Zone("vent", 0, -300, 200, 60);
        // zoneEI spans z -450 to -350, so the thinner dansEI, z -415 to -385, lies wholly inside
        // it.
        Zone("zoneEI", 0, -400, 200, 100);
        Zone("dansEI", 0, -400, 200, 30);
        string[] passage = { "antenneDroite", "antenneGauche", "Brigitte1", "Brigitte2", "Brigitte4", "Brigitte5", "Manager3", "trigRadio", "dessusHT" };
        // Nine 10-deep zones at z -500, -540 and so on down to -820 for dessusHT, all before
        // trigAssiette begins at -880.
        for (int i = 0; i < passage.Length; i++) Zone(passage[i], 0, -500 - 40 * i, 200, 10);
        // meteoPluie spans z -980 to -940, and zonePluie starts right where it ends; then come
        // meteoOrage (-1060 to -1030), zoneNuage (-1225 to -1075) and arrivee (-1380 to -1320).
        Zone("meteoPluie", 0, -960);
        Zone("zonePluie", 0, -1000);
        Zone("meteoOrage", 0, -1045, 200, 30);
        Zone("zoneNuage", 0, -1150, 200, 150);
        Zone("arrivee", 0, -1350, 400, 60);

        // To the side, where a turn reaches them: +x after a right turn, -x after a left one, +z behind.
        Zone("sousHT", 150, 0, 20, 200);
        // These keep z -100 to 100 (the map limits z -200 to 200) and lie further out in +x: 240
        // to 260, 350 to 450, 600 to 800, then 900 to 1100.
        Zone("collLigneHT", 250, 0, 20, 200);
        Zone("trigZoneInterdite", 400, 0, 100, 200);
        Zone("limiteMap1", 700, 0, 200, 400);
        Zone("limiteMap2", 1000, 0, 200, 400);
        // The pylon (x -210 to -190) and the sheep behind (z 240 to 260) are solid, so touching
        // them raises collision messages, not trigger messages.
        Box("pylone", "trigPoteauHT", new Vector3(-200, 500, 0), new Vector3(20, 1000, 200), false);
        Box("mouton", "mouton", new Vector3(0, 500, 250), new Vector3(200, 1000, 20), false);
    }
}
