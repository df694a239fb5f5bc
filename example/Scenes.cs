// The game's scenes, built in code as the editor's scene files would hold them: 0 the main menu,
// 1 the main level, 2 the animal level. Scenes 1 and 2 share the player and the canvas.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

/// <summary>
/// Each scene is a method that creates its objects. Register passes them to Host in build-index
/// order.
/// </summary>
public static class Scenes
{
    // The game's input settings: each virtual button and its key.
    public static readonly Dictionary<string, KeyCode> InputSettings = new Dictionary<string, KeyCode>
    {
        ["Use"] = KeyCode.E, ["Jump"] = KeyCode.Space, ["Run"] = KeyCode.LeftShift, ["Grab"] = KeyCode.G,
        ["Throw"] = KeyCode.T, ["ForcePushUp"] = KeyCode.R, ["ForcePushDown"] = KeyCode.F,
    };

    /// <summary>
    /// The same mixer and material instances serve every scene and both settings panels, because
    /// they are static and created once.
    /// </summary>
    static readonly AudioMixer Mixer = new AudioMixer { name = "MainMixer" };
    static readonly Material Highlight = new Material { name = "Highlight" };

    // The notebook's entries; each has an information point in the main level.
    static readonly notebookElement[][] Notes =
    {
        new[] { Note("Lions", "Lions live in groups called prides and hunt together at night.") },
        new[] { Note("Oaks", "An oak tree can live for a thousand years and grows acorns.") },
        new[] { Note("Amphora", "Greeks kept wine and oil in tall clay jars called amphorae.") },
        new[] { Note("Saturn", "Saturn is the sixth planet from the Sun and has wide rings of ice.") },
    };

    /// <summary>
    /// Clearing first keeps indices 0 to 2 correct when Register runs again, for example once per
    /// Runner in tests.
    /// </summary>
    public static void Register()
    {
        Input.buttons = InputSettings;
        Host.scenes.Clear();
        // Position in this list is the build index that LevelLoader.LoadLevel uses, so Play's
        // LoadLevel(1) reaches MainLevel.
        Host.scenes.AddRange(new System.Action[] { MainMenu, MainLevel, AnimalLevel });
    }

    static void MainMenu()
    {
        var cam = Obj("MenuCamera", null, 0, 2, -10).AddComponent<Animator>();
        var canvas = Obj("MenuCanvas", null);
        var menu = canvas.AddComponent<MainMenuUiManager>();
        // A LevelLoader object for the menu's Play button.
        var loader = Obj("LevelLoader", null).AddComponent<LevelLoader>();
        menu.cam = cam.gameObject;
        menu.enterNamePanel = Obj("EnterNamePanel", canvas.transform);
        menu.enterNamePanel.AddComponent<Animator>();
        Label("EnterNameTitle", menu.enterNamePanel.transform, "Enter your name");
        menu.nameField = Obj("NameField", menu.enterNamePanel.transform).AddComponent<InputField>();
        Btn("OK", menu.enterNamePanel.transform, menu.enteredName);
        menu.mainPanel = Obj("MainPanel", canvas.transform);
        menu.namePlace = Label("NamePlace", menu.mainPanel.transform);
        // Build index 1 is the main level.
        Btn("Play", menu.mainPanel.transform, () => loader.LoadLevel(1));
        Btn("Settings", menu.mainPanel.transform, menu.openSettings);
        Btn("Controls", menu.mainPanel.transform, menu.controls);
        Btn("ResetData", menu.mainPanel.transform, menu.resetData);
        Btn("Quit", menu.mainPanel.transform, menu.quitGame);
        // The shared settings builder; its back button returns to the main panel here.
        menu.settingsPanel = Settings(canvas.transform, menu.MainMenu);
        menu.controlsPanel = Obj("ControlsPanel", canvas.transform);
        Label("ControlsText", menu.controlsPanel.transform, "W/S walk, A/D strafe, Shift run, Space jump, mouse look, V first/third person, " +
            "E talk/read/next track, G grab, T throw, R/F push up/down, P examine, M music, Escape pause");
        Btn("ControlsBack", menu.controlsPanel.transform, menu.MainMenu);
    }

    /// <summary>
    /// Builds a settings panel; it is used by the main menu and by the pause menu. resWidths and
    /// resHeights must line up with the resolution dropdown's options by index: option 1, "1920 x
    /// 1080", pairs with resWidths[1] = 1920 and resHeights[1] = 1080. The handlers are hooked to
    /// the widgets' events, so Runner's type: and set: commands reach them through those events.
    /// </summary>
    static GameObject Settings(Transform parent, UnityAction back)
    {
        var panel = Obj("SettingsPanel", parent);
        var settings = panel.AddComponent<SettingsPanel>();
        settings.resWidths = new[] { 1280, 1920, 2560 };
        settings.resHeights = new[] { 720, 1080, 1440 };
        settings.audioMixer = Mixer;
        settings.namePlaceHolder = Label("NamePlaceHolder", panel.transform);
        settings.nameChangeinput = Obj("NameChangeField", panel.transform).AddComponent<InputField>();
        settings.nameChangeinput.onEndEdit.AddListener(settings.ChangeName);
        settings.audioSlider = Obj("VolumeSlider", panel.transform).AddComponent<Slider>();
        settings.audioSlider.onValueChanged.AddListener(settings.SetVolume);
        settings.resolutionDropdown = Obj("ResolutionDropdown", panel.transform).AddComponent<Dropdown>();
        settings.resolutionDropdown.options.AddRange(new[] { "1280 x 720", "1920 x 1080", "2560 x 1440" });
        settings.resolutionDropdown.onValueChanged.AddListener(settings.changeRes);
        // The quality dropdown is not stored on SettingsPanel and is reached only through this
        // listener; the option order gives indices Low 0, Medium 1, High 2.
        var quality = Obj("QualityDropdown", panel.transform).AddComponent<Dropdown>();
        quality.options.AddRange(new[] { "Low", "Medium", "High" });
        quality.onValueChanged.AddListener(settings.SetQuality);
        settings.fullscreenToggle = Obj("FullscreenToggle", panel.transform).AddComponent<Toggle>();
        settings.fullscreenToggle.onValueChanged.AddListener(settings.setFullscreen);
        Btn("SettingsBack", panel.transform, back);
        return panel;
    }

    /// <summary>
    /// Level(2) places the portal to the animal level. PlayerManager sits on the Canvas, so its
    /// transform is the canvas to which the hint labels are added.
    /// </summary>
    static void MainLevel()
    {
        PlayerManager playerManager = Level(2);
        Transform canvas = playerManager.transform;
        Text learnHint = Label("LearnHint", canvas);
        // Information points stand along z at 5 + 5i, that is 5, 10, 15 and 20, each with a 4x2x2
        // trigger. Each point takes the first entry of its category, the same object the notebook
        // lists, and all points share one LearnHint label.
        for (int i = 0; i < Notes.Length; i++)
        {
            var point = Obj("Info" + Notes[i][0].name, null, 0, 1, 5 + 5 * i);
            Box(point, 4, 2, 2, true);
            var read = point.AddComponent<readAbout>();
            read.player = playerManager.gameObject;
            read.information = Notes[i][0];
            read.hintCanvas = learnHint.gameObject;
            read.hintText = learnHint;
        }

        // The radio stands at z = 26, beyond the last information point.
        var radio = Obj("Radio", null, 0, 1, 26);
        Box(radio, 4, 2, 4, true);
        var music = radio.AddComponent<mainLevelMusicManager>();
        music.source = radio.AddComponent<AudioSource>();
        music.clips = new[] { Clip("Track1"), Clip("Track2"), Clip("Track3") };
        music.canvas = Label("MusicHint", canvas, "Press M to stop or play the music, E for the next track").gameObject;

        // The Volume carries a DepthOfField override and is handed to ExamineElement.
        var volume = Obj("PostProcessVolume", null).AddComponent<Volume>();
        volume.profile.components.Add(new DepthOfField());
        var display = Obj("Display", null, 0, 1, 33);
        display.AddComponent<MeshRenderer>();
        Box(display, 4, 2, 4, true);
        var examine = display.AddComponent<ExamineElement>();
        examine.volume = volume;
        examine.objectToInspect = Prefab("DisplayCopy");
        examine.objectToInspect.AddComponent<MeshRenderer>();
        examine.objectToInspect.AddComponent<RotateObject>();
        // InspectPoint is created by Level under the camera, so this lookup depends on Level(2)
        // having run above it.
        examine.inspectPosition = Host.Find("InspectPoint").transform;
        examine.hintCanvas = Label("ExamineHint", canvas, "Press P to examine the display").gameObject;
        examine.hintCanvas.SetActive(false);
        examine.player = playerManager.Player;
        examine.offsetRot = Quaternion.identity;

        // The planet starts 6 units from the Sun along x and circles it at speed 30.
        var sun = Obj("Sun", null, 20, 5, 40);
        var planet = Obj("Planet", null, 26, 5, 40).AddComponent<RotateAround>();
        planet.target = sun.transform;
        planet.speed = 30;
    }

    /// <summary>
    /// Level(1) places the portal back to the main level. The animal names match the tags given by
    /// Animal (Dog, Cat), and the mission names match those of the missions created below.
    /// </summary>
    static void AnimalLevel()
    {
        PlayerManager playerManager = Level(1);
        var manager = Obj("AnimalLevelManager", null).AddComponent<animalLevelManager>();
        manager.player = playerManager.gameObject;
        manager.animalNames.AddRange(new[] { "Dog", "Cat" });
        manager.missionsNames.AddRange(new[] { "FeedRex", "WalkRex", "CatNap", "BrushMisty" });

        // Rex stands at z = 8. The last four arguments are his animator parameters for walk,
        // action, die and idle.
        var dog = Animal("Dog", 8, "Rex the dog", new[] { Clip("Bark"), Clip("Growl") }, "Walk", "Sit", "PlayDead", "Idle");
        dog.dialogue.sentences = new[] { "Woof! I am Rex.", "Dogs have a great sense of smell.", "Bring me a bone and I will be your friend!" };
        // correctIndex counts from 1: for the legs question, 2 means answer2, "Four".
        dog.quiz = new[]
        {
            Question("How many legs does a dog have?", "Two", "Four", "Six", 2),
            Question("What do dogs like to chew?", "Bones", "Rocks", "Glass", 1),
            Question("What sound does a dog make?", "Meow", "Moo", "Woof", 3),
        };
        dog.missions = new[] { Mission("FeedRex", "Bring Rex a bone to his food bowl", 20, "Food"), Mission("WalkRex", "Take Rex for a walk", 15, "Walk") };

        // Misty has an empty sound array rather than null, and "None" marks the action trick she
        // lacks.
        var cat = Animal("Cat", 20, "Misty the cat", new AudioClip[0], "Walk", "None", "PlayDead", "Idle");
        cat.dialogue.sentences = new[] { "Meow, I am Misty.", "Cats sleep for most of the day." };
        cat.quiz = new[]
        {
            Question("What do cats like to drink?", "Milk", "Oil", "Juice", 1),
            Question("What does a cat chase?", "Cars", "Mice", "Clouds", 2),
        };
        cat.missions = new[] { Mission("CatNap", "Find Misty a quiet place to sleep", 10, "Sleep"), Mission("BrushMisty", "Brush Misty's fur", 10, "Brush") };

        // The bone sits near the start. Its name "Bone" is the food bowl's favFood below.
        var bone = Obj("Bone", null, 0.8f, 0.25f, 2.5f);
        bone.tag = "pickable";
        bone.AddComponent<Rigidbody>();
        Box(bone, 0.5f, 0.5f, 0.5f, false);
        bone.AddComponent<MeshRenderer>().material = new Material { name = "BoneWhite" };
        // The food bowl stands at z = 14 with a 2x2x2 trigger.
        var bowl = Obj("FoodBowl", null, 0, 0.5f, 14);
        bowl.AddComponent<MeshRenderer>();
        Box(bowl, 2, 2, 2, true);
        var food = bowl.AddComponent<foodMission>();
        food.favFood = "Bone";
        // playerManager here is the Canvas object that holds PlayerManager.
        food.playerManager = playerManager.gameObject;

        // The pedestal's box is 1.35 high and centred at y = 0.675, so its top is at 1.35. The
        // ball's 0.5 box centred at 1.6 has its bottom at 1.35 and so rests on the pedestal.
        Box(Obj("Pedestal", null, 0, 0.675f, 26), 1, 1.35f, 1, false);
        var ball = Obj("Ball", null, 0, 1.6f, 26);
        ball.tag = "Pickable";
        ball.AddComponent<Rigidbody>();
        Box(ball, 0.5f, 0.5f, 0.5f, false);
        ball.AddComponent<MeshRenderer>().material = new Material { name = "BallRed" };
    }

    // Ground, the player, the map camera, the canvas and the portal (behind the player) to the other level.
    static PlayerManager Level(int portalTo)
    {
        // The ground's box is 1 thick and centred at y = -0.5, so its top is y = 0. The player's
        // 1.8-high box, centred at 0.9, stands on it.
        Box(Obj("Ground", null, 0, -0.5f, 0), 200, 1, 200, false);
        var player = Obj("Player", null, 0, 0.9f, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        Box(player, 1, 1.8f, 1, false);
        var anim = player.AddComponent<Animator>();
        var controller = player.AddComponent<playerController>();
        var pick = player.AddComponent<pickup>();
        var mesh = Obj("PlayerMesh", player.transform);
        mesh.AddComponent<MeshRenderer>();
        var system = mesh.AddComponent<PlayerSystem>();
        system.PlayerAnimator = anim;
        system.playerMesh = mesh;
        // The camera starts at (0, 1, -5), the same local place as TpsPoint.
        var cam = Obj("MainCamera", player.transform, 0, 1, -5);
        var camera = cam.AddComponent<CameraController>();
        camera.Player = player.transform;
        camera.fps = Obj("FpsPoint", player.transform, 0, 0.7f, 0);
        camera.tps = Obj("TpsPoint", player.transform, 0, 1, -5);
        // HandPoint and InspectPoint are children of the camera, so they move with the view.
        var hand = Obj("HandPoint", cam.transform, 0.3f, -0.3f, 0.8f);
        Obj("InspectPoint", cam.transform, 0, 0, 1);
        var holder = cam.AddComponent<hold>();
        holder.TempParent = hand;
        holder.ParentToAnimate = hand;
        holder.Cam = cam;
        holder.SelectionMaterial = Highlight;
        controller.Cam = cam;
        controller.charAnim = anim;
        // The map camera has no parent; its offset equals its starting position.
        var map = Obj("MapCamera", null, 0, 20, -5).AddComponent<CameraScript>();
        map.Target = player;
        map.offset = new Vector3(0, 20, -5);

        var canvas = Obj("Canvas", null);
        // SaveLoad looks up PlayerManager with GetComponent, so both must stay on this same
        // object.
        var pm = canvas.AddComponent<PlayerManager>();
        canvas.AddComponent<SaveLoad>();
        Transform c = canvas.transform;
        pm.Player = player;
        pm.UI = Obj("HUD", c);
        pm.uiText = Label("HintText", pm.UI.transform);
        pm.scoreUi = Label("ScoreText", c);
        pm.missionsText = Label("MissionText", c);
        Text welcome = Label("WelcomeText", c);
        welcome.gameObject.AddComponent<welcomText>().text = welcome;
        pick.pickText = Label("PickText", c);
        pick.HintText = "Press G to pick up";
        pick.player = player;
        pick.startPosition = Obj("PickPoint", player.transform, 0.8f, -0.5f, 0);
        pick.cam = cam;
        pick.ForwardDistance = 3;
        pick.MatChange = Highlight;

        // Only the quiz and sounds buttons are kept on PlayerManager.
        pm.Buttons = Obj("TalkButtons", c);
        Btn("Talk", pm.Buttons.transform, pm.TriggerDialogue);
        pm.quizBt = Btn("QuizButton", pm.Buttons.transform, pm.TriggerQuiz);
        Btn("Missions", pm.Buttons.transform, pm.TriggerMissions);
        Btn("Tricks", pm.Buttons.transform, pm.TriggerTricks);
        pm.soundsBt = Btn("Sounds", pm.Buttons.transform, pm.triggerSound);

        pm.DialogueSystem = Obj("DialoguePanel", c);
        // DialogueManager finds PlayerManager with GetComponentInParent, which works because this
        // panel is a child of the Canvas.
        var dialogue = pm.DialogueSystem.AddComponent<DialogueManager>();
        dialogue.nameText = Label("DialogueName", pm.DialogueSystem.transform);
        dialogue.dialogueText = Label("DialogueText", pm.DialogueSystem.transform);
        // The next button goes through PlayerManager, not straight to DialogueManager.
        Btn("NextButton", pm.DialogueSystem.transform, pm.SkipCurrentSentence);

        pm.QuizSystem = Obj("QuizPanel", c);
        var quiz = pm.QuizSystem.AddComponent<QuizManager>();
        quiz.anim = pm.QuizSystem.AddComponent<Animator>();
        quiz.NameField = Label("QuizName", pm.QuizSystem.transform);
        quiz.textField = Label("QuizQuestion", pm.QuizSystem.transform);
        quiz.ans1 = Btn("Answer1", pm.QuizSystem.transform, quiz.select1);
        quiz.ans2 = Btn("Answer2", pm.QuizSystem.transform, quiz.select2);
        quiz.ans3 = Btn("Answer3", pm.QuizSystem.transform, quiz.select3);

        pm.MissionSystem = Obj("MissionsPanel", c);
        var missions = pm.MissionSystem.AddComponent<MissionManager>();
        missions.missionsAnim = pm.MissionSystem.AddComponent<Animator>();
        missions.playerManager = canvas;
        Transform m = pm.MissionSystem.transform;
        missions.mName = Label("MissionName", m);
        missions.mDesc = Label("MissionDescription", m);
        missions.mScore = Label("MissionPoints", m);
        missions.mCompletion = Label("MissionState", m);
        missions.accept = Btn("AcceptMission", m, missions.AcceptMission);
        missions.decline = Btn("DeclineMission", m, missions.RefuseMission);
        Btn("PrevMission", m, missions.prevMission);
        Btn("NextMission", m, missions.nextMission);

        pm.TricksSystem = Obj("TricksPanel", c);
        var tricks = pm.TricksSystem.AddComponent<TricksManager>();
        tricks.walkbt = Btn("WalkTrick", pm.TricksSystem.transform, tricks.walking);
        tricks.actionbt = Btn("ActionTrick", pm.TricksSystem.transform, tricks.doAction);
        tricks.deadbt = Btn("DieTrick", pm.TricksSystem.transform, tricks.die);
        tricks.idlebt = Btn("IdleTrick", pm.TricksSystem.transform, tricks.normal);

        pm.readAboutPanel = Obj("ReadingPanel", c);
        var reading = pm.readAboutPanel.AddComponent<ReadingPanel>();
        reading.title = Label("ReadingTitle", pm.readAboutPanel.transform);
        reading.img = Obj("ReadingImage", pm.readAboutPanel.transform).AddComponent<Image>();
        reading.information = Label("ReadingText", pm.readAboutPanel.transform);
        Btn("CloseReading", pm.readAboutPanel.transform, reading.closeReadingPanel);
        // The reading panel is built first and then hidden.
        pm.readAboutPanel.SetActive(false);

        pm.pauseMenu = Obj("PauseMenu", c);
        var pause = pm.pauseMenu.AddComponent<pauseMenu>();
        pause.pausePanel = Obj("PausePanel", pm.pauseMenu.transform);
        Btn("Resume", pause.pausePanel.transform, pause.resumeGame);
        Btn("PauseSettings", pause.pausePanel.transform, pause.OpenSettings);
        Btn("Notebook", pause.pausePanel.transform, pause.openNotebook);
        // The pause menu's settings return to the pause panel.
        pause.settings = Settings(pm.pauseMenu.transform, pause.returnToPause);
        pm.pauseMenu.SetActive(false);

        // The notebook is a child of the Canvas, not of PauseMenu, so hiding PauseMenu does not
        // hide it; it is hidden on its own below.
        pause.notebook = Obj("NotebookPanel", c);
        var notebook = pause.notebook.AddComponent<notebookManager>();
        // The Notes rows are in fixed order: animals, plants, museum, space.
        notebook.animalNotes = Notes[0];
        notebook.plantsNotes = Notes[1];
        notebook.museumNotes = Notes[2];
        notebook.spaceNotes = Notes[3];
        notebook.pauseMenu = pm.pauseMenu;
        Btn("Animals", pause.notebook.transform, notebook.animals);
        Btn("Plants", pause.notebook.transform, notebook.plants);
        Btn("Museum", pause.notebook.transform, notebook.museum);
        Btn("Space", pause.notebook.transform, notebook.space);
        notebook.scrollview = Obj("NotebookList", pause.notebook.transform).transform;
        notebook.img = Obj("NotebookImage", pause.notebook.transform).AddComponent<Image>();
        notebook.desc = Label("NotebookText", pause.notebook.transform);
        // Entry buttons come from a prefab that has a Button and a label child.
        notebook.txtPrefab = Prefab("EntryButton");
        notebook.txtPrefab.AddComponent<Button>();
        Label("EntryLabel", notebook.txtPrefab.transform);
        pause.notebook.SetActive(false);

        // The portal stands at z = -4, behind the player, with a 4x2x1 trigger. portalTo 1 names
        // it PortalToMainLevel.
        var portal = Obj(portalTo == 1 ? "PortalToMainLevel" : "PortalToAnimalLevel", null, 0, 1, -4);
        Box(portal, 4, 2, 1, true);
        var changer = portal.AddComponent<TriggerLevelChanger>();
        // Each level creates its own LevelLoader for the portal.
        changer.levelLoader = Obj("LevelLoader", null).AddComponent<LevelLoader>();
        changer.lvlIndex = portalTo;
        changer.clip = Clip("PortalWhoosh");
        changer.source = portal.AddComponent<AudioSource>();
        return pm;
    }

    /// <summary>
    /// Places an animal at (0, 1, z) with a 4x2x4 trigger; its tag is its name, which AnimalTrigger
    /// relies on.
    /// </summary>
    static AnimalTrigger Animal(string tag, float z, string npcName, AudioClip[] sounds, string walk, string action, string die, string idle)
    {
        var go = Obj(tag, null, 0, 1, z);
        go.tag = tag;
        go.AddComponent<MeshRenderer>();
        go.AddComponent<AudioSource>();
        Box(go, 4, 2, 4, true);
        var animal = go.AddComponent<AnimalTrigger>();
        animal.anim = go.AddComponent<Animator>();
        animal.dialogue.NpcName = npcName;
        animal.animalSounds = sounds;
        animal.walkName = walk;
        animal.actionName = action;
        animal.dieName = die;
        animal.idleName = idle;
        return animal;
    }

    // A prefab: kept under an inactive holder, out of the running scene; its copies are active.
    static GameObject Prefab(string name)
    {
        // An existing "Prefabs" object is reused, so several prefabs in one scene, such as
        // DisplayCopy and EntryButton, share one holder.
        GameObject holder = Host.Find("Prefabs") ?? Obj("Prefabs", null);
        holder.SetActive(false);
        return Obj(name, holder.transform);
    }

    /// <summary>
    /// worldPositionStays false, followed by localPosition, makes the coordinates relative to the
    /// parent; with a null parent they are world coordinates at the scene root.
    /// </summary>
    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A button with its label, wired to what it stands for.
    static Button Btn(string name, Transform parent, UnityAction onClick)
    {
        // The label child is named name + "Label" and reads name, for example "PlayLabel" reading
        // "Play", which is what Runner matches when it finds a button by its label.
        var button = Obj(name, parent).AddComponent<Button>();
        Label(name + "Label", button.transform, name);
        button.onClick.AddListener(onClick);
        return button;
    }

    static void Box(GameObject go, float x, float y, float z, bool trigger)
    {
        var box = go.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };
    /// <summary>
    /// Each note's picture is a sprite named after the note, such as "LionsPicture".
    /// </summary>
    static notebookElement Note(string name, string text) => new notebookElement { name = name, description = text, img = new Sprite { name = name + "Picture" } };
    static Quiz Question(string q, string a1, string a2, string a3, int correct) =>
        new Quiz { Question = q, answer1 = a1, answer2 = a2, answer3 = a3, correctIndex = correct };
    static mission Mission(string name, string description, int points, string type) =>
        new mission { name = name, description = description, CompletionScore = points, type = type };
}
