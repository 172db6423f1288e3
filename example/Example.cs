// Plays the engine's part, as Unity would with the game's scenes: builds the scenes in code and
// turns each line of input into one frame of the player's keys, clicks and drags.
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Filled by Start and indexed by BuildBaseGameLevel, so every load of that scene gives its
    /// visitors the same request objects until Start runs again.
    /// </summary>
    private static RequestInfoSO[] requests;

    public static void Main()
    {
        Start();
        string line;
        // Stops at the end of input or once a frame has set Host.quit; each line prints one
        // status, so output lines match input lines one to one.
        while (!Host.quit && (line = System.Console.ReadLine()) != null)
        {
            System.Console.WriteLine(Play(line));
        }
    }

    public static void Start()
    {
        // Makes float.Parse in Act and every number written by Status use a dot, so "axis 0.5"
        // means one half on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clears the previous run's objects, assets, quit flag, time scale and axis, so Start can
        // run again in the same process.
        Host.Reset();
        // Scenes are builder methods here; Host.Load runs one by name, both now and whenever
        // SceneManager.LoadScene asks for it.
        Host.scenes["HomeMenu"] = BuildHomeMenu;
        Host.scenes["BaseGameLevel"] = BuildBaseGameLevel;
        // Built before any scene so BuildBaseGameLevel can index it; this array order is also the
        // order Resources.LoadAll("Requests") returns them in.
        requests = new[]
        {
            AddRequest("ThreeColours", GlassType.Tall, DrinkColour.Red, DrinkColour.Green, DrinkColour.Blue),
            AddRequest("AnyLayers", GlassType.Short, DrinkColour.None, DrinkColour.None, DrinkColour.None),
            AddRequest("AllBlue", GlassType.Short, DrinkColour.Blue, DrinkColour.Blue, DrinkColour.Blue),
        };
        Host.Load("HomeMenu");
    }

    // One line of input is the player's input for one frame; "wait N" lets N frames pass.
    public static string Play(string line)
    {
        // Runs of spaces give no empty words; an empty line gives no words at all, and word[0]
        // then throws.
        string[] word = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        // "wait 3" gives 3 frames in which Act matches no case; every other command takes one
        // frame.
        int frames = word[0] == "wait" ? int.Parse(word[1]) : 1;
        for (int i = 0; i < frames && !Host.quit; i++)
        {
            // Host.Frame runs Act after pending Starts and before the Updates, so a pressed key is
            // seen by this frame's Update and is gone by the next.
            Host.Frame(() => Act(word));
        }
        return Status();
    }

    private static void Act(string[] word)
    {
        switch (word[0])
        {
            case "key":
                // The word must match a KeyCode name exactly, such as Space; any other word
                // throws.
                Host.Press(System.Enum.Parse<KeyCode>(word[1]));
                break;
            case "axis":
                // Unlike a key, the axis stays held in later frames until the next axis line or
                // Reset.
                Host.HoldAxis(float.Parse(word[1]));
                break;
            case "click":
                // Calls the method on every component of the first object with that name, active
                // or not; the optional fourth word goes as a string converted to the parameter's
                // type, and is null when left out.
                Host.Find(word[1]).SendMessage(word[2], word.ElementAtOrDefault(3));
                break;
            case "enter":
                Host.Find(word[1]).SendMessage("OnMouseEnter");
                break;
            case "exit":
                Host.Find(word[1]).SendMessage("OnMouseExit");
                break;
            case "drag":
                // Imitates a drag that ends over the target: the item follows the mouse, then the
                // target is told the item's collider entered it, which nothing else here would
                // detect.
                GameObject item = Host.Find(word[1]), target = Host.Find(word[2]);
                // ScreenToWorldPoint adds the camera's position back, so this lands the item
                // exactly on the target: target x 22 and camera x 10 give mouse 12, then item x
                // 22.
                Host.MouseAt(target.transform.position - Camera.main.transform.position);
                item.SendMessage("OnMouseDrag");
                target.SendMessage("OnTriggerEnter2D", item.GetComponent<Collider2D>());
                break;
        }
    }

    // What the player would see.
    private static string Status()
    {
        if (Host.quit)
        {
            return "quit";
        }
        string status = SceneManager.GetActiveScene().name + " time=" + Time.timeScale;
        // Only BaseGameLevel has a MainCamera-tagged object; in HomeMenu these names do not exist
        // and Find would throw.
        if (Camera.main != null)
        {
            status += " camera=" + Camera.main.transform.position.x + " pause=" + Shown("PauseMenu") + " chatlog=" + Shown("ChatLog")
                + " manual=" + Shown("ManualOpen") + " dialogue=\"" + Text("DialoguePanel") + "\" guide=\"" + Text("DrinkGuide") + "\"";
            // Inactive objects are listed too, in creation order; "0.##" shows one layer as 0.33
            // and two as 0.67.
            foreach (FillDrink glass in Object.FindObjectsOfType<FillDrink>(true))
            {
                status += " " + glass.name + "=" + glass.bottom + "," + glass.middle + "," + glass.top + "/" + glass.fillLevel.ToString("0.##");
            }
            foreach (RequestPoint point in Object.FindObjectsOfType<RequestPoint>(true))
            {
                status += " " + point.name + "=" + point.currentRequestState;
            }
            foreach (VisualCueName cue in Object.FindObjectsOfType<VisualCueName>(true))
            {
                status += " " + cue.visualCue.name + "=" + cue.visualCue.activeSelf;
            }
            status += " submit=" + Shown("SubmitButton");
        }
        // Outside the camera check, so the options appear in both scenes, even while nested under
        // a hidden pause menu.
        foreach (OptionsMenu options in Object.FindObjectsOfType<OptionsMenu>(true))
        {
            status += " resolutions=" + string.Join("|", options.resolutionDropdown.options) + " resolution=" + options.resolutionIndex
                + " volume=" + options.volume + " fullscreen=" + options.isFullScreen;
        }
        return status;
    }

    private static bool Shown(string name) => Host.Find(name).activeInHierarchy;

    private static string Text(string name) => Host.Find(name).GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// The step sits on a prefab outside the scene, so it gets no Awake or Start until it is
    /// instantiated; SetField writes private fields by name and throws MissingFieldException on a
    /// misspelled name.
    /// </summary>
    private static RequestInfoSO AddRequest(string id, GlassType glass, DrinkColour part1, DrinkColour part2, DrinkColour part3)
    {
        DrinkRequestStep step = Host.Prefab(id + "Step").AddComponent<DrinkRequestStep>();
        Host.SetField(step, "part1Colour", part1);
        Host.SetField(step, "part2Colour", part2);
        Host.SetField(step, "part3Colour", part3);
        Host.SetField(step, "glassType", glass);
        RequestInfoSO info = ScriptableObject.CreateInstance<RequestInfoSO>();
        Host.SetField(info, "id", id);
        info.requestStepPrefabs = new[] { step.gameObject };
        Host.AddAsset("Requests", info);
        return info;
    }

    private static void BuildHomeMenu()
    {
        new GameObject("HomeMenu").AddComponent<HomeMenuManager>();
        AddOptionsMenu(null);
        // Start runs in object creation order, so this manager's Start, which calls LoadData on
        // every IDataPersistence component, comes after the options menu's Start.
        new GameObject("DataPersistenceManager").AddComponent<DataPersistenceManager>();
    }

    private static void BuildBaseGameLevel()
    {
        new GameObject("GameEventsManager").AddComponent<GameEventsManager>();

        GameObject dialogue = new GameObject("DialogueManager") { tag = "Dialogue" };
        DialogueManager dialogueManager = dialogue.AddComponent<DialogueManager>();
        GameObject panel = Child("DialoguePanel", dialogue, false);
        Host.SetField(dialogueManager, "dialoguePanel", panel);
        Host.SetField(dialogueManager, "dialogueText", panel.AddComponent<TextMeshProUGUI>());

        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<MoveCamera>();

        Host.SetField(new GameObject("RequestManager").AddComponent<RequestManager>(), "submitbutton", new GameObject("SubmitButton"));
        // The first visitor holds requests 0 and 2 and the second only request 1; the second
        // request line is the same for both.
        AddVisitor("Charmander", new[] { requests[0], requests[2] }, "A red, green and blue layered drink in a tall glass, please.", "Thank you!");
        AddVisitor("Squirtle", new[] { requests[1] }, "Any three drinks in a short glass, please.", "Thanks, that hits the spot!");

        GameObject guide = new GameObject("DrinkGuide") { tag = "RequestGuide" };
        Host.SetField(guide.AddComponent<DrinkGuideSetup>(), "guideText", guide.AddComponent<TextMeshProUGUI>());

        // Pre-increment places the items two apart: Red 20, Green 22, Blue 24, Tall 26, Short 28,
        // all at y 0.
        float x = 18;
        foreach (DrinkColour colour in new[] { DrinkColour.Red, DrinkColour.Green, DrinkColour.Blue })
        {
            Draggable(colour.ToString(), "Drink", x += 2).drinkColour = colour;
        }
        foreach (GlassType glass in new[] { GlassType.Tall, GlassType.Short })
        {
            // Glasses are draggable too, with drinkColour left as None; glassType is private,
            // hence SetField.
            Host.SetField(Draggable(glass.ToString(), "Glass", x += 2).gameObject.AddComponent<FillDrink>(), "glassType", glass);
        }

        GameObject manual = new GameObject("InstructionManual");
        OpenInstructionManual openManual = manual.AddComponent<OpenInstructionManual>();
        openManual.instructionManualOpen = Child("ManualOpen", manual, false);
        openManual.instructionManualClosed = Child("ManualClosed", manual, true);
        Host.SetField(openManual, "visualCueName", AddCue(manual));

        QuitGame quitGame = new GameObject("QuitGame").AddComponent<QuitGame>();
        quitGame.pauseMenu = new GameObject("PauseMenu");
        quitGame.chatlog = new GameObject("ChatLog");
        AddOptionsMenu(quitGame.pauseMenu.transform);
        // Loading sends no OnDisable, so the options menu under it gets no Awake or OnEnable from
        // Load, and its Start waits until the pause menu is active.
        quitGame.pauseMenu.SetActive(false);

        new GameObject("Reset").AddComponent<Reset>();
        new GameObject("DataPersistenceManager").AddComponent<DataPersistenceManager>();
    }

    private static void AddVisitor(string name, RequestInfoSO[] pointRequests, string requestLine, string finishLine)
    {
        GameObject visitor = new GameObject(name) { tag = "Visitor" };
        RequestPoint point = visitor.AddComponent<RequestPoint>();
        Host.SetField(point, "requestInfoForPoints", pointRequests);
        point.visitorname = name;
        DialogueTrigger trigger = visitor.AddComponent<DialogueTrigger>();
        Host.SetField(trigger, "requestLines", new[] { requestLine, "Use the drink guide." });
        Host.SetField(trigger, "finishLines", new[] { finishLine });
        AddCue(visitor);
        visitor.AddComponent<PokemonNpc>();
    }

    private static void AddOptionsMenu(Transform parent)
    {
        GameObject options = new GameObject("OptionsMenu");
        options.transform.parent = parent;
        OptionsMenu menu = options.AddComponent<OptionsMenu>();
        menu.audioMixer = new AudioMixer();
        menu.resolutionDropdown = options.AddComponent<TMP_Dropdown>();
        menu.volumeSlider = options.AddComponent<Slider>();
        menu.fullscreenToggle = options.AddComponent<Toggle>();
    }

    /// <summary>
    /// The position is set before Start, so DragItem records it as the spot ResetPosition returns
    /// to; the Collider2D is what a drag passes to its target.
    /// </summary>
    private static DragItem Draggable(string name, string tag, float x)
    {
        GameObject item = new GameObject(name) { tag = tag };
        item.transform.position = new Vector3(x, 0, 0);
        item.AddComponent<Collider2D>();
        return item.AddComponent<DragItem>();
    }

    private static VisualCueName AddCue(GameObject owner)
    {
        VisualCueName cue = owner.AddComponent<VisualCueName>();
        cue.visualCue = Child(owner.name + "Cue", owner, false);
        return cue;
    }

    private static GameObject Child(string name, GameObject parent, bool active)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.SetActive(active);
        return child;
    }
}
