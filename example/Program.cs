// The example host: it does Unity's part and no more. It loads the select-mode scene (these few
// lines stand in for the scene file), sends Awake, Start and OnGUI, and turns typed taps and drags
// into events, each followed by a Repaint.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The objects that SendToAll walks, in this order, so the components on Scene get each message
    /// before any menu does.
    /// </summary>
    static List<GameObject> sceneObjects;

    /// <summary>
    /// Usage: Example COINS, then commands on standard input: "tap X Y" or "drag X Y DY".
    /// </summary>
    public static void Main(string[] args)
    {
        // The first argument is the starting coin total; a missing or non-numeric argument throws
        // before any scene exists.
        LoadScene(int.Parse(args[0]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets extra spaces through; a number that float.Parse can't read
            // throws and ends the loop.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "tap")
            {
                Tap(float.Parse(words[1]), float.Parse(words[2]));
            }
            else if (words.Length == 4 && words[0] == "drag")
            {
                Drag(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
            }
            else
            {
                Console.WriteLine("commands: tap X Y, drag X Y DY");
            }
        }
    }

    public static void LoadScene(int coins)
    {
        var scene = new GameObject("Scene");
        scene.AddComponent<StatsController>();
        // AudioController.ButtonSound takes the AudioSource from its own object, so the source
        // must sit beside it on Scene.
        scene.AddComponent<AudioSource>();
        scene.AddComponent<AudioController>().buttonClickSound = new AudioClip() { name = "click" };
        var selectMode = scene.AddComponent<SelectModeSceneController>();
        scene.AddComponent<chartboostShow>();

        var mainMenu = new GameObject("MainMenu");
        // With MainMenu and BottlesMenu inactive, StoreMenu is the only active screen. It is the
        // one shown first and the only menu that gets OnGUI.
        mainMenu.SetActive(false);
        var storeMenu = new GameObject("StoreMenu");
        storeMenu.AddComponent<MenuScreen>().scrollViewRect = new Rect(0, 160, 640, 740);
        var store = storeMenu.AddComponent<StoreMenuController>();
        var bottlesMenu = new GameObject("BottlesMenu");
        bottlesMenu.SetActive(false);
        // This order must follow UIType, since SetUiType activates screens by index: StoreMenu is
        // index 1.
        selectMode.screens = new[] { mainMenu, storeMenu, bottlesMenu };

        store.menuSkin = new GUISkin();
        store.inGameSkin = new GUISkin();
        store.optionsSkin = new GUISkin();
        store.bottleIcon = new Texture2D(1, 1) { name = "bottle" };
        store.levelIconOn = new Texture2D(1, 1) { name = "level-on" };
        store.levelIconOff = new Texture2D(1, 1) { name = "level-off" };
        // A control with empty text prints its background's name, so this texture's name is what a
        // repaint line shows for the banner.
        store.customGUIStyle = new GUIStyle() { normal = new GUIStyleState() { background = new Texture2D(1, 1) { name = "banner" } } };
        store.bannerRect = new Rect(0, 0, 640, 70);
        store.bottlesIconRect = new Rect(20, 95, 40, 40);
        store.bottlesRect = new Rect(70, 90, 250, 50);
        store.getBottlesButtonRect = new Rect(420, 90, 200, 50);
        store.backButtonRect = new Rect(20, 910, 160, 45);
        store.labelsRect = new Rect(20, 0, 600, 40);
        store.labelsTopPadding = 10;
        store.labelsBottomPadding = 10;
        store.buttonsPadding = 10;
        // Plain rows are 100 units tall, and the checked layout is 150 tall with a wider
        // description lower down. MenuScreen spaces each row by the height of whichever layout
        // applies.
        store.buttonsInfo = StoreRowLayout(100, new Rect(120, 40, 320, 55));
        store.buttonsCheckedInfo = StoreRowLayout(150, new Rect(120, 95, 480, 45));

        sceneObjects = new List<GameObject>() { scene, mainMenu, storeMenu, bottlesMenu };
        // Written before Awake and Start so both see the coins; it replaces any total already in
        // the save.
        PlayerPrefs.SetInt(StatsController.TotalBottlesKey, coins);
        // Awake goes to every object, active or not, and every Awake runs before any Start, so
        // each Instance static is set by the time Start code reads it.
        SendToAll("Awake", false);
        SendToAll("Start", false);
        // Prints the first screen, so the output starts with the state before any input.
        Repaint();
    }

    static StoreMenuController.StoreButtonInfo StoreRowLayout(float height, Rect descriptionRect)
    {
        return new StoreMenuController.StoreButtonInfo()
        {
            backgroundRect = new Rect(0, 0, 640, height),
            iconRect = new Rect(20, 10, 80, 80),
            nameRect = new Rect(120, 5, 300, 35),
            bottlesRect = new Rect(430, 5, 150, 35),
            bottleIconRect = new Rect(585, 8, 30, 30),
            buyButtonRect = new Rect(450, 50, 170, 42),
            levelIconRect = new Rect(120, 50, 28, 28),
            levelIconPaddingX = 34,
            descriptionRect = descriptionRect
        };
    }

    public static void Tap(float x, float y)
    {
        // Each Send runs OnGUI and then a Repaint, so one tap prints two screens, and the last
        // shows the result of the MouseUp.
        Send(EventType.MouseDown, x, y, 0);
        Send(EventType.MouseUp, x, y, 0);
    }

    public static void Drag(float x, float y, float dy)
    {
        Send(EventType.MouseDown, x, y, 0);
        // Only this event carries the delta. MenuScreen subtracts it from its scroll position, so
        // dy -200 shows content 200 pixels lower, and it treats the MouseUp that follows as no
        // tap.
        Send(EventType.MouseDrag, x, y + dy, dy);
        Send(EventType.MouseUp, x, y + dy, 0);
    }

    static void Send(EventType type, float x, float y, float dy)
    {
        // The horizontal delta is always 0, so only vertical scrolling is driven.
        Event.current = new Event() { type = type, mousePosition = new Vector2(x, y), delta = new Vector2(0, dy) };
        SendToAll("OnGUI", true);
        Repaint();
    }

    /// <summary>
    /// Prints the active screen's name, then sends a Repaint, in which each control prints itself.
    /// </summary>
    public static void Repaint()
    {
        // Array.Find takes the first active screen, and the "== name" line marks where each
        // screen's printout starts.
        Console.WriteLine("== " + Array.Find(SelectModeSceneController.Instance.screens, screen => screen.activeSelf).name);
        Event.current = new Event() { type = EventType.Repaint };
        SendToAll("OnGUI", true);
    }

    static void SendToAll(string message, bool activeOnly)
    {
        foreach (GameObject sceneObject in sceneObjects)
        {
            // With activeOnly false, inactive objects get the message too.
            if (sceneObject.activeSelf || !activeOnly)
            {
                sceneObject.SendMessage(message);
            }
        }
    }
}
