// Does Unity's part for the scripts in src/, on the engine stand-in: builds the Menu and Game
// scenes in code (no scene files; art is blank named placeholders), reads one command a line from
// standard input and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
    /// <summary>
    /// The six sides in the order of the outside flags in Game; a side facing out gets the texture
    /// of the same index in TextureNames, and an inner side gets the seventh, black.
    /// </summary>
    static readonly string[] Sides = { "front", "back", "top", "down", "left", "right" };
    static readonly string[] TextureNames = { "green", "blue", "white", "yellow", "orange", "red", "black" };
    /// <summary>
    /// Each on-screen button by name, with the object shown for it and the action that the press
    /// command runs. Each scene builder clears it, and a second button of the same name replaces
    /// the first.
    /// </summary>
    static readonly Dictionary<string, (GameObject shown, Action press)> Buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Three texture sets of seven, built anew with each Game scene; Screen finds a face's set by
    /// the identity of its texture, so faces must hold these same objects.
    /// </summary>
    static Texture[][] layouts;

    public static void Main() {
        Start();
        Console.WriteLine(Screen());
        string line;
        // Quitting is checked before each read, so once Exit sets it the loop ends without waiting
        // for another line; end of input also ends it.
        while (!Player.Quitting && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line) + "\n");
    }

    /// <summary>
    /// Can be called again to restart: Player.Load destroys every object and coroutine before
    /// building the Menu, and Quitting is reset so a run after Exit goes on.
    /// </summary>
    public static void Start() {
        Player.Scenes["Menu"] = Menu;
        Player.Scenes["Game"] = Game;
        Player.Quitting = false;
        Player.Load("Menu");
        // Lets the Menu's behaviours run Start before the first screen is read.
        Frames();
    }

    static void Menu() {
        Buttons.Clear();
        NewCamera();
        new GameObject("MenuCube").AddComponent<CubeRotation>();
        MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
        GameObject prefabs = new GameObject("Prefabs");
        // While under this inactive parent, the template row and its four texts are skipped by the
        // player loop and by Screen.
        prefabs.SetActive(false);
        menu.itemPrefab = UI("Row", prefabs);
        foreach (string text in new[] { "PositionText", "NicknameText", "TimeText", "ScoreText" })
            Label(text, "", menu.itemPrefab);
        // Hidden at first; Screen prints any Row children of it, top first, only while it is
        // active.
        menu.container = UI("Scores");
        menu.container.SetActive(false);
        Button("Play", menu.LoadGame);
        Button("Scores", menu.ShowScore);
        // A child of the hidden panel, so press Back is refused until the panel is shown.
        Button("Back", menu.HideScore, menu.container);
        Button("Exit", menu.Close);
    }

    static void Game() {
        Buttons.Clear();
        Camera cam = NewCamera();
        CameraRotation rotation = cam.gameObject.AddComponent<CameraRotation>();
        rotation.cam = cam;
        Button("Menu", rotation.LoadMenu);

        // Set numbers run 1 to 3, so layouts[1][0] is named green2 and layouts[2][6] black3.
        layouts = Enumerable.Range(1, 3).Select(set => TextureNames.Select(n => new Texture { name = n + set }).ToArray()).ToArray();
        GameObject cube = new GameObject("Cube");
        CubeMovements movements = cube.AddComponent<CubeMovements>();
        movements.CubeMatrix = new GameObject[27];
        for (int n = 0; n < 27; n++) {
            // Layers front to back, rows top to bottom, columns left to right, as Faces.CubesMoved reads them.
            int layer = n / 9, row = n / 3 % 3, column = n % 3;
            // Which sides, in Sides order, face out. For n = 5: layer 0, row 1, column 2, so front
            // and right are out and get green1 and red1, the other four black1; n = 13 is the
            // centre, all black1.
            bool[] outside = { layer == 0, layer == 2, row == 0, row == 2, column == 0, column == 2 };
            // Named by its starting slot, so Screen's Cube line reads 0 to 26 in order until a
            // turn moves cubies between slots.
            GameObject cubie = movements.CubeMatrix[n] = new GameObject(n.ToString());
            cubie.transform.SetParent(cube.transform);
            for (int side = 0; side < 6; side++) {
                GameObject face = new GameObject(Sides[side]);
                face.transform.SetParent(cubie.transform);
                face.AddComponent<Renderer>().materials = new[] { new Material { mainTexture = layouts[0][outside[side] ? side : 6] } };
            }
        }

        movements.TimeText = Label("TimeText", "Tempo : Non avviato");
        movements.MovementText = Label("MovementText", "Movimenti : 0");
        movements.StepText = Label("StepText", "");
        movements.NumberMovementBox = UI("NumberMovementBox");
        movements.NumberMovementBox.AddComponent<InputField>();
        movements.MaxSolveText = UI("MaxSolveText");
        movements.MaxSolveText.AddComponent<InputField>();
        movements.SpeedSlider = UI("SpeedSlider");
        Slider speed = movements.SpeedSlider.AddComponent<Slider>();
        speed.value = 5;
        speed.maxValue = 10;
        movements.CompletedBar = UI("CompletedBar");
        // Fill is a child UI object; GetComponent<RectTransform> gives its transform, which UI
        // replaced with a RectTransform.
        movements.CompletedBar.AddComponent<Slider>().fillRect = UI("Fill", movements.CompletedBar).GetComponent<RectTransform>();
        movements.CompletedBar.GetComponent<Slider>().fillRect.gameObject.AddComponent<Image>();
        movements.YWContainer = UI("YWContainer");
        // Hidden until the game shows it; Save and Cancel are its children, so they can be pressed
        // only while it shows.
        movements.YWContainer.SetActive(false);
        movements.YWTime = Label("YWTime", "", movements.YWContainer);
        movements.YWMov = Label("YWMov", "", movements.YWContainer);
        movements.YWScore = Label("YWScore", "", movements.YWContainer);
        movements.YWNick = Label("YWNick", "", movements.YWContainer);
        Button("Save", movements.Save, movements.YWContainer);
        Button("Cancel", movements.Cancel, movements.YWContainer);

        // Places 0 to 4 go to these five, 5 to 13 to the nine faces and 14 to 16 to the layouts,
        // so each 3D button has its own x.
        ShuffleScript shuffle = Button3D("Shuffle", "shuffle", 0).AddComponent<ShuffleScript>();
        shuffle.cam = cam;
        shuffle.cube = cube;
        SolveScript solve = Button3D("Solve", "solve", 1).AddComponent<SolveScript>();
        solve.cam = cam;
        solve.cube = cube;
        StartScript start = Button3D("Start", "start", 2).AddComponent<StartScript>();
        start.cam = cam;
        start.cube = cube;
        UndoScript undo = Button3D("Undo", "undo", 3).AddComponent<UndoScript>();
        undo.cam = cam;
        undo.cube = cube;
        NewGameScript newGame = Button3D("NewGame", "new_game", 4).AddComponent<NewGameScript>();
        newGame.cam = cam;
        newGame.Cube = cube;
        string[] faces = { "Front", "Back", "Left", "Right", "Up", "Down", "Center", "Middle", "Equator" };
        for (int i = 0; i < faces.Length; i++) {
            MoveFace move = Button3D(faces[i], faces[i], 5 + i).AddComponent<MoveFace>();
            move.cam = cam;
            move.face = faces[i];
            // The face name is also the button's tag, set by Button3D.
            move.objTag = faces[i];
            move.cube = cube;
        }
        for (int type = 1; type <= 3; type++) {
            // Layout1 to Layout3 sit at places 14, 15 and 16; each gets all three sets and picks
            // one by its type.
            ChangeColor layout = Button3D("Layout" + type, "cube" + type, 13 + type).AddComponent<ChangeColor>();
            layout.type = type;
            layout.cam = cam;
            layout.Faces1 = layouts[0];
            layout.Faces2 = layouts[1];
            layout.Faces3 = layouts[2];
        }

        ArrowsScript arrows = new GameObject("Arrows").AddComponent<ArrowsScript>();
        arrows.ArrowOpen = new Sprite { name = "ArrowOpen" };
        arrows.ArrowClose = new Sprite { name = "ArrowClose" };
        // The position given is where the menu starts; its arrow child starts with ArrowOpen.
        arrows.GameLayer = SideMenu("GameLayer", new Vector2(-474, 138), arrows.ArrowOpen);
        arrows.LayoutLayer = SideMenu("LayoutLayer", new Vector2(-442, -118), arrows.ArrowOpen);
        Button("GameArrow", arrows.ChangeGameStatus);
        Button("LayoutArrow", arrows.ChangeLayoutStatus);
    }

    static Camera NewCamera() {
        return new GameObject("Main Camera").AddComponent<Camera>();
    }

    /// <summary>
    /// The RectTransform goes on before SetParent because AddComponent of a Transform type replaces
    /// the object's transform; a parent set first would leave the old transform in the parent's
    /// child list.
    /// </summary>
    static GameObject UI(string name, GameObject parent = null) {
        GameObject ui = new GameObject(name);
        ui.AddComponent<RectTransform>();
        ui.transform.SetParent(parent?.transform);
        return ui;
    }

    static GameObject Label(string name, string text, GameObject parent = null) {
        GameObject label = UI(name, parent);
        label.AddComponent<Text>().text = text;
        return label;
    }

    /// <summary>
    /// No Button component: a button is a bare UI object whose visibility gates the press command
    /// in Run.
    /// </summary>
    static void Button(string name, Action press, GameObject parent = null) {
        Buttons[name] = (UI(name, parent), press);
    }

    /// <summary>
    /// Buttons sit two units apart on y = -10; click puts the mouse on this position and the
    /// physics stub hits within half a unit, so each click finds only this button.
    /// </summary>
    static GameObject Button3D(string name, string tag, int place) {
        GameObject button = new GameObject(name) { tag = tag };
        button.transform.position = new Vector3(place * 2, -10);
        button.AddComponent<Collider>();
        return button;
    }

    static GameObject SideMenu(string name, Vector2 closed, Sprite arrow) {
        GameObject menu = UI(name);
        menu.GetComponent<RectTransform>().anchoredPosition = closed;
        // Named arrow so Screen prints one line with the menu's position and this sprite's name.
        UI("arrow", menu).AddComponent<Image>().overrideSprite = arrow;
        return menu;
    }

    /// <summary>Runs a frame, and one more after a scene load, so that the new scene has started.</summary>
    static void Frames() {
        // If a newly loaded scene loads another in its first frame, the loop goes on until a frame
        // loads none.
        while (Player.Frame()) { }
    }

    /// <summary>
    /// Searches every object in creation order, inactive ones too, for the first with that name and
    /// a component T; null if none.
    /// </summary>
    static GameObject Find<T>(string name) {
        return Player.Objects.FirstOrDefault(g => g.name == name && g.GetComponent<T>() != null);
    }

    /// <summary>Runs one command and gives the screen after it, or one line on what it could not do.</summary>
    public static string Run(string line) {
        // At most three parts, so the text after the name keeps its inner spaces: type YWNick
        // mario rossi gives rest mario rossi. A blank line gives no words, and the switch falls to
        // unknown command.
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : "";
        string rest = words.Length > 2 ? words[2] : "";
        float number;
        switch (words.FirstOrDefault()) {
            case "click":
            case "rclick":
                GameObject target = Find<Collider>(name);
                if (target == null)
                    return "nothing to click named " + name;
                // click is the left button 0, rclick the right button 1; setting down and up
                // together makes one whole press within the next frame.
                int button = words[0] == "click" ? 0 : 1;
                Input.mousePosition = target.transform.position;
                Input.down[button] = Input.up[button] = true;
                break;
            case "drag":
                // Invariant culture, so 0.1 parses the same on any machine.
                if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                    || !float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
                    return "drag takes two numbers: " + line;
                // Left button held with both mouse axes for one frame; Input.Clear empties them
                // after it, so a drag moves by its two numbers once.
                Input.held[0] = true;
                Input.axes["Mouse_X"] = number;
                Input.axes["Mouse_Y"] = dy;
                break;
            case "key":
                // Seen by GetButtonUp for one frame, e.g. key UNDO.
                Input.buttonsUp.Add(name);
                break;
            case "type":
                // An input field wins over a text of the same name. With nothing after the name,
                // rest is empty and the field is cleared.
                GameObject field = Find<InputField>(name) ?? Find<Text>(name);
                if (field == null)
                    return "nothing to type in named " + name;
                if (field.GetComponent<InputField>() != null)
                    field.GetComponent<InputField>().text = rest;
                else
                    field.GetComponent<Text>().text = rest;
                break;
            case "slide":
                GameObject slider = Find<Slider>(name);
                if (slider == null || !float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return "no slider named " + name + " or no value";
                slider.GetComponent<Slider>().value = number;
                break;
            case "press":
                // Refused when the button's object or any parent is inactive, as for Back while
                // the scores panel is hidden.
                if (!Buttons.TryGetValue(name, out var pressed) || !pressed.shown.activeInHierarchy)
                    return "no button shown named " + name;
                pressed.press();
                break;
            case "wait":
                if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return "wait takes seconds: " + line;
                // One frame per 0.02 s: wait 0.1 runs 5 frames, wait 2 runs 100; zero or a
                // negative number runs none. No extra frame follows.
                for (int i = 0; i < Math.Round(number / Time.deltaTime); i++)
                    Frames();
                return Screen();
            default:
                return "unknown command: " + line;
        }
        // Every other command gets one frame, plus any scene load it causes, so scripts see the
        // input before the screen is read.
        Frames();
        return Screen();
    }

    /// <summary>One line for each active object that shows something.</summary>
    public static string Screen() {
        List<string> lines = new List<string>();
        foreach (GameObject g in Player.Objects.Where(o => o.activeInHierarchy)) {
            GameObject parent = g.transform.parent?.gameObject;
            // A row and its texts are skipped here and printed as one line by the object that
            // holds the row.
            if (g.name == "Row" || parent?.name == "Row")
                continue;
            // The identity check matters: the Menu has both a button and a panel named Scores, and
            // only the button prints as [Scores].
            if (Buttons.TryGetValue(g.name, out var button) && button.shown == g)
                lines.Add("[" + g.name + "]");
            else if (g.GetComponent<Text>() != null)
                lines.Add(g.name + ": " + g.GetComponent<Text>().text);
            else if (g.GetComponent<InputField>() != null)
                lines.Add(g.name + ": [" + g.GetComponent<InputField>().text + "]");
            else if (g.GetComponent<Slider>() != null)
                lines.Add(g.name + ": " + g.GetComponent<Slider>().value + " of " + g.GetComponent<Slider>().maxValue);
            else if (g.name == "arrow")
                lines.Add(parent.name + ": " + parent.GetComponent<RectTransform>().anchoredPosition + " " + g.GetComponent<Image>().overrideSprite.name);
            else if (g.GetComponent<CameraRotation>() != null || g.GetComponent<CubeRotation>() != null)
                lines.Add(g.name + ": rotation " + g.transform.eulerAngles);
            else if (g.GetComponent<CubeMovements>() != null) {
                // The Cube line names the cubie in each slot, in CubeMatrix order; the Layout line
                // lists each set number in use by any face once, so Layout: 2 alone means every
                // face shows set 2, and a texture in no set shows as 0.
                GameObject[] slots = g.GetComponent<CubeMovements>().CubeMatrix;
                lines.Add("Cube: " + string.Join(" ", slots.Select(c => c.name)));
                lines.Add("Layout: " + string.Join(" ", slots.SelectMany(c => c.transform.Cast<Transform>())
                    .Select(f => Array.FindIndex(layouts, set => set.Contains(f.GetComponent<Renderer>().materials[0].mainTexture)) + 1).Distinct()));
            }
            // Score rows, top of the panel first, each as one line of its four texts.
            lines.AddRange(g.transform.Cast<Transform>().Where(c => c.gameObject.name == "Row" && c.gameObject.activeInHierarchy)
                .OrderByDescending(c => ((RectTransform)c).anchoredPosition.y)
                .Select(c => "Row: " + string.Join(" | ", c.Cast<Transform>().Select(t => t.GetComponent<Text>().text))));
        }
        // Lines follow the order in which the objects were created.
        return string.Join("\n", lines);
    }
}
