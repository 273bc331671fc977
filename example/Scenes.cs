/*
 * Builds every scene's objects in code and wires the scripts' public fields to them; Register
 * lists the builders in build order, and Engine.Load calls one after dropping every object that
 * was not kept. Each new GameObject adds itself to Engine.objects, so the order of building here
 * is the order in which GameObject.Find, FindGameObjectWithTag and the example's commands meet the
 * objects. The helpers make a named object at a point, give an object a box, or make a panel or a
 * black overlay. Panels start inactive, so they stay hidden until something activates them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Builds each scene's objects and wires their public fields, as the scenes made in Unity's editor
/// do. Sounds and images are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The scenes in build order, so that Application.LoadLevel finds them by index or by name.
    /// </summary>
    public static void Register()
    {
        // Clearing first keeps a second call from doubling the list. The list position is the
        // build index: intro is 0 (where the example starts), menu 1, endmenu 2, story 3, level1 4
        // and level2 5.
        Engine.scenes.Clear();
        Engine.scenes.Add(("intro", Intro));
        Engine.scenes.Add(("menu", Menu));
        // endmenu reuses the menu builder, so index 2 builds the same objects as index 1.
        Engine.scenes.Add(("endmenu", Menu));
        Engine.scenes.Add(("story", Story));
        Engine.scenes.Add(("level1", Level1));
        Engine.scenes.Add(("level2", Level2));
    }

    static void Intro()
    {
        new GameObject("keeper").AddComponent<keepitems>();
        IntroUI intro = new GameObject("intro").AddComponent<IntroUI>();
        intro.blacki = Overlay(1);
        // Both fields name one overlay: the Image and the object that carries it.
        intro.blackx = intro.blacki.gameObject;
    }

    static void Menu()
    {
        MenuUI menu = new GameObject("menu").AddComponent<MenuUI>();
        menu.blacki = Overlay(1);
        menu.blackx = menu.blacki.gameObject;
        menu.bsource = menu.gameObject.AddComponent<AudioSource>();
        menu.blip = new AudioClip("blip", 0.2f);
        menu.deactive = new AudioClip("deactive", 1);
        menu.howtox = Panel("howto");
        menu.artx = Panel("art");
        menu.quitx = Panel("quitpanel");
    }

    static void Story()
    {
        GameObject title = At("title", 0, 2, 5);
        title.AddComponent<Renderer>();
        title.AddComponent<fadeinout>().speed = 1;
        At("light", -11, 4, 5).AddComponent<movelight>().speed = 10;
        At("sparkle", 0, 2, -7).AddComponent<movesparkle>().speed = 10;
        At("left", -2, 0, 0).AddComponent<rotateLeft>().speed = 2;
        At("right", 2, 0, 0).AddComponent<rotateRight>().speed = 2;
    }

    static void Level1()
    {
        // The 5 matches level2's build index from Register, and Level2's Rig(2) matches endmenu's.
        PlayerUI ui = Rig(5);
        GameObject hand = Panel("hand");

        // The security camera looks north over the hall and swings either way; the wall stands in
        // its view.
        GameObject seccamera = At("seccamera", 0, 3, 0);
        // With no rotation this trigger spans x -4..4, y -2..4 and z 0..12, and the solid wall
        // below (x 1.5..2.5, z 4.5..5.5) lies inside it. Engine's bounds turn with the object, so
        // if the camera turns, the region turns with it.
        Box(seccamera, new Vector3(0, -2, 6), new Vector3(8, 6, 12), true);
        seccamera.AddComponent<swing>();
        seccamera.AddComponent<SecCamera>().spot = At("spot", 0, 3, 0);
        Box(At("wall", 2, 1.5f, 5), new Vector3(), new Vector3(1, 3, 1), false);

        touchpanel panel = At("panel", -6, 1, -8).AddComponent<touchpanel>();
        panel.coll = panel.transform;
        // ui.alarmlight comes from Rig, so Rig has to run first. The panel's list holds the camera
        // object and that alarm panel.
        panel.deactivate = new[] { seccamera, ui.alarmlight };
        panel.handscreen = hand;
        panel.deactiv = new AudioClip("deactive", 1);
        panel.gameObject.AddComponent<AudioSource>();

        pickupkey key = At("key", 6, 1, -6).AddComponent<pickupkey>();
        key.coll = key.transform;
        key.handscreen = hand;
        key.keyscreen = Panel("keyscreen");
        key.gameObject.AddComponent<AudioSource>();

        // The two doors stand on the line z 16, at x -3 and 3. Only lockeddoor starts locked, and
        // its screens are named lockeddoor-locked and lockeddoor-unlocked.
        Door("door", -3, false);
        Door("lockeddoor", 3, true);

        touchvault vault = At("vault", 3, 0, 24).AddComponent<touchvault>();
        vault.coll = vault.transform;
        // The vault gets an empty array, not null, for its deactivate list.
        vault.deactivate = new GameObject[0];
        vault.handscreen = hand;
        vault.winscreen = Panel("winscreen");
        vault.win = new AudioClip("win", 2);
        vault.gameObject.AddComponent<AudioSource>();

        GameObject exit = At("exit", -3, 1, 24);
        // This is a 2-unit trigger cube spanning x -4..-2, y 0..2 and z 23..25.
        Box(exit, new Vector3(), new Vector3(2, 2, 2), true);
        exit_level exitLevel = exit.AddComponent<exit_level>();
        // The exit shares the rig's overlay rather than making its own.
        exitLevel.blackx = ui.blackx;
        exitLevel.blacki = ui.blacki;
    }

    static void Level2()
    {
        Rig(2);
        GameObject car = At("policecar", 0, 1, 10);
        Box(car, new Vector3(), new Vector3(4, 2, 6), true);
        exit_policecar ending = car.AddComponent<exit_policecar>();
        // This finds the player only because Rig has just tagged it and it is active.
        ending.player = GameObject.FindGameObjectWithTag("Player");
        ending.endcamera = At("endcamera", 8, 3, 4).AddComponent<Camera>();
        // The end camera is built inactive.
        ending.endcamera.gameObject.SetActive(false);
        ending.s_siren = new AudioClip("siren", 3);
        ending.black = new Texture();
        ending.button_tx1 = new GUIStyle();
    }

    /// <summary>
    /// The player and the HUD, the same in both levels.
    /// </summary>
    static PlayerUI Rig(int nextlev)
    {
        GameObject player = At("Player", 0, 0, -10);
        // The tag is set after construction because new objects are Untagged. Program's Move and
        // Slider find the player by this tag.
        player.tag = "Player";
        // The solid box spans x -0.5..0.5, y 0..2 and z -10.5..-9.5, which is outside the security
        // camera's trigger.
        Box(player, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
        player.AddComponent<FirstPersonController>();
        // Objects have no parents here, so this camera is a separate object placed 1.6 above the
        // player's base. Program's at command keeps that same offset when it moves the player.
        At("FirstPersonCharacter", 0, 1.6f, -10).AddComponent<Camera>();

        PlayerUI ui = player.AddComponent<PlayerUI>();
        ui.nextlev = nextlev;
        ui.spotlight = Panel("flashlight");
        ui.alarmlight = Panel("alarmlight");
        ui.msource = new GameObject("music").AddComponent<AudioSource>();
        ui.msource.clip = new AudioClip("music", 120);
        // The music clip is 120 seconds long, and AudioSource counts it in real time.
        ui.msource.Play();
        ui.bsource = new GameObject("sounds").AddComponent<AudioSource>();
        ui.blip = new AudioClip("blip", 0.2f);
        ui.alarm = new AudioClip("alarm", 2);
        ui.deactive = new AudioClip("deactive", 1);
        ui.pausex = Panel("pause");
        ui.optionx = Panel("options");
        ui.caughtx = Panel("caught");
        ui.quitx = Panel("quitpanel");
        // This overlay is transparent and inactive, unlike the opaque overlays of the intro and
        // menu.
        ui.blacki = Overlay(0);
        ui.blackx = ui.blacki.gameObject;
        ui.blackx.SetActive(false);
        ui.introx = new GameObject("intro").AddComponent<CanvasGroup>();
        ui.slider1 = new GameObject("volume").AddComponent<Slider>();
        ui.slider2 = new GameObject("sensitivity").AddComponent<Slider>();
        return ui;
    }

    static void Door(string name, float x, bool locked)
    {
        checkDoor door = At(name, x, 0, 16).AddComponent<checkDoor>();
        door.coll = door.transform;
        door.lockedscreen = Panel(name + "-locked");
        door.unlockscreen = Panel(name + "-unlocked");
        door.unlock = new AudioClip("unlock", 1);
        door.itslocked = new AudioClip("itslocked", 1);
        door.opening = new AudioClip("opening", 1);
        door.closing = new AudioClip("closing", 1);
        door.locked = locked;
        door.pause = 2;
        door.gameObject.AddComponent<AudioSource>();
    }

    static GameObject At(string name, float x, float y, float z)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static void Box(GameObject o, Vector3 center, Vector3 size, bool isTrigger)
    {
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        // Engine.Triggers tests trigger boxes for overlap each frame; solid boxes are the ones
        // Physics.Raycast can hit.
        box.isTrigger = isTrigger;
    }

    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        // An inactive object is skipped by GameObject.Find and by Engine's frame loop.
        panel.SetActive(false);
        return panel;
    }

    static Image Overlay(float alpha)
    {
        Image black = new GameObject("black").AddComponent<Image>();
        // An alpha of 1 gives solid black, and 0 gives a fully clear overlay.
        black.color = new Color(0, 0, 0, alpha);
        return black;
    }
}
