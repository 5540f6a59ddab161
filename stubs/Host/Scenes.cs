// Stand-in for the game's two scenes, which the engine's editor would hold: each is built in code from
// the scripts in src/, with the objects they look up, the components they call and the fields an
// inspector would wire. Art is blank: a sprite or a sound is only its name. Places follow the scripts'
// numbers (ground at y -2, floor top at -2.55); buttons stand at z -1, in front of the world.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    // Scene 0: the main menu.
    public static void Menu()
    {
        // The camera is left untagged, which the stub's Camera.main allows; in Unity, Camera.main
        // would find it only with the MainCamera tag.
        Obj("Main Camera", 0f, 0f, null, -10f).With<Camera>();
        Audio();
        Obj("Scripts", 0f, 0f).With<LinkDetection>().With<AsyncLoad>();
        var menu = Obj("menu", 0f, 0f);
        var main = menu.Script<MainMenu>();
        menu.With<MenuMovements>();
        Obj("logo", 0f, 2.8f, menu).Sprite("logo").Anim();
        MenuButton("playBtn1", 0f, -0.9f, menu, "playN");
        MenuButton("helpBtn1", -3.5f, -2.6f, menu, "helpN");
        MenuButton("creditsBtn1", 3.5f, -2.6f, menu, "creditsN");
        MenuButton("backBtn1", 0f, -3.8f, Obj("help", 18f, 0f, menu).Sprite("help"), "backN");
        MenuButton("backBtn1", 0f, -3.8f, Obj("credits", -18f, 0f, menu).Sprite("credits"), "backN");
        main.fadeSprite = Obj("fadeSprite", 0f, 0f).Sprite("fade", false).Anim();
        main.cin1 = Obj("cin1", 0f, 3.5f).Sprite("cinematic1", false).Anim();
        main.cin2 = Obj("cin2", 0f, -3.5f).Sprite("cinematic2", false).Anim();
        Button("sfxMuteBtn", 6.6f, 4.2f, "sfxMuteBtnN").With<MuteBtns>().Anim();
        Button("musicMuteBtn", 7.8f, 4.2f, "musicMuteBtnN").With<MuteBtns>().Anim();
        Button("Leaderboards", -7.8f, 4.2f, "leaderboards").With<Leaderboards>().Anim();
        Button("Achievements", -6.6f, 4.2f, "achievements").With<Leaderboards>().Anim();
        Button("logInOutBtn", -7.8f, 3f, "logIn").With<LogInOutButton>();
        Button("moreGamesBtn", 7.8f, -4.2f, "moreGames").With<y8_API>().Anim();
        Button("y8_logo", -7.8f, -4.2f, "y8_logo").With<y8_API>();
        Button("id.net_logo", -6.3f, -4.2f, "id.net_logo").With<y8_API>();
        Button("pritemex_logo", 6.3f, -4.2f, "pritemex_logo").With<y8_API>();
    }

    // Scene 1: the game.
    public static void Game()
    {
        var camera = Obj("Main Camera", 0f, 0.91f, null, -10f);
        camera.Script<Camera>().orthographicSize = 5.25f;
        Audio();

        var backgrounds = Obj("Backgrounds", 0f, 0f);
        var layers = backgrounds.Script<BackgroundsAll>();
        layers.treesBack = Layer(backgrounds, "treesBack", 1f, 23f);
        layers.mount3 = Layer(backgrounds, "mount3", 1f, 20f);
        layers.mount2 = Layer(backgrounds, "mount2", 0.5f, 20f);
        layers.mount1 = Layer(backgrounds, "mount1", 0f, 24.19f);
        layers.trees = Layer(backgrounds, "trees", 0.5f, 16f);
        layers.vines2 = Layer(backgrounds, "vines2", 5f, 20f);
        layers.vines1 = Layer(backgrounds, "vines1", 4.5f, 20f);
        layers.plants = Layer(backgrounds, "plants", -2.3f, 19.1f);
        layers.floor = Layer(backgrounds, "ground", -3.05f, 18.8f);
        foreach (Transform piece in layers.floor.transform)
        {
            piece.name = "floor";
            piece.gameObject.Box(18.8f, 1f);
        }

        var achievement = Obj("achievement", 0f, 0f).Sprite("achievement").Anim().Prefab();
        var y8 = Button("y8_logo", -7.8f, -3.6f, "y8_logo").With<y8_API>();
        y8.SetActive(false);
        Hero(achievement, y8);
        Obj("Ray", -5.12f, 1.5f).Sprite("ray").Anim();
        Obj("Feathers", -5.12f, -1f).Anim();
        Obj("score", 0f, 5.6f).Text();
        var scoreLabel = Obj("scoreLabel", -1.2f, 5.6f).Sprite("scoreLabel");
        scoreLabel.SetActive(false);
        var indicator = Bar();
        indicator.transform.parent = camera.transform;
        indicator.SetActive(false);
        // Setting alpha in place works because the stub's SpriteRenderer keeps color as a field;
        // in Unity color is a property of a struct type, so this assignment would not compile.
        for (int i = 1; i <= 4; i++) Obj("tut" + i + "Text", 0.1f, 8f).Sprite("tut" + i + "Text").GetComponent<SpriteRenderer>().color.a = 0f;

        var obstacles = camera.Script<Obstacles>();
        obstacles.prefabs = new[] { BirdPickup(), Block("stump", 1f, 0.9f), Block("log", 1.6f, 0.7f), Block("rock", 1f, 1f),
            Block("bush", 1.4f, 0.9f), Block("spikes", 2f, 0.6f), TallTree(), Block("logPile", 2.5f, 1.2f) };
        obstacles.sizes = new[] { 10f, 4f, 5f, 4f, 5f, 6f, 10f, 8f };
        obstacles.spawnRate = 2f;
        obstacles.obsContainer = Obj("ObstaclesContainer", 0f, 0f).With<ObstaclesMove>();
        obstacles.hayPrefab = Hay("hay1", "hay");
        obstacles.hayPrefab2 = Hay("hay2", "hayMiddle", "hayTop");
        obstacles.hayPrefab3 = Hay("hay3", "hayMiddle", "hayTop");
        obstacles.tutText = Obj("tutText", 0f, 4f).Text("Tutorial").GetComponent<TextMesh>();
        obstacles.indicator = indicator;
        obstacles.scoreText = scoreLabel;
        obstacles.tutBtn = Button("tutBtn", -7.5f, 5.7f, "tutBtnN").With<TutorialButton>().Anim();
        obstacles.tutBtn.SetActive(false);
        var coconut = Obj("coconut", 0f, 0f).Sprite("coconut").Anim().Circle(0.3f).With<Coconut>().Prefab();
        var monkey = Obj("monkey", 0f, 0f).Sprite("monkey").Anim();
        monkey.Script<Monkey>().coconut = coconut;
        obstacles.monkeyPrefab = monkey.Prefab();
        obstacles.vine = Obj("vine", 0f, 0f);
        obstacles.tarzan = Hero(achievement, y8).Prefab();
        obstacles.indicator2 = Bar().Prefab();
        obstacles.endGameMenuPrefab = EndGameMenu(achievement);
        obstacles.endGameTexts = Enumerable.Range(0, 6).Select(i => new Sprite { name = "endText" + i }).ToArray();

        var tutTexts = camera.Script<TutTexts>();
        tutTexts.text5Prefab = Obj("tut5Text", 0f, 0f).Sprite("tut5Text").Prefab();
        tutTexts.text6Prefab = Obj("tut6Text", 0f, 0f).Sprite("tut6Text").Prefab();
        camera.With<CameraShake>();
        var birds = camera.Script<BirdSpawner>();
        birds.birdsPrefab = Obj("bird", 0f, 0f).Sprite("bird").Anim().Circle(0.3f).Tagged("Obstacle").Prefab();
        birds.spawnRate = 1f;

        var muteButtons = Obj("muteBtns", 0f, 0f);
        Button("menuSmallBtn", -8.6f, 5.7f, "menuSmallBtnN", muteButtons).With<MuteBtns>();
        Button("sfxMuteBtn", 7.5f, 5.7f, "sfxMuteBtnN", muteButtons).With<MuteBtns>();
        Button("musicMuteBtn", 8.6f, 5.7f, "musicMuteBtnN", muteButtons).With<MuteBtns>();
        var pauseMenu = Obj("Menu2", 0f, -10f);
        Button("yes", -1.5f, 0f, "yesN", pauseMenu).With<Menu2>();
        Button("no", 1.5f, 0f, "noN", pauseMenu).With<Menu2>().GetComponent<BoxCollider2D>().enabled = false;
        Obj("fadeSprite", 0f, 0.91f).Sprite("fade", false).Anim();
        Obj("c3", 0f, 4.5f).Sprite("cinematic3").Anim();
        Obj("c4", 0f, -2.5f).Sprite("cinematic4").Anim();
    }

    static GameObject Hero(GameObject achievement, GameObject y8)
    {
        // No object here gets a Rigidbody2D or a trigger flag: the engine stub sends
        // OnTriggerEnter2D for any two overlapping enabled colliders, while Unity sends none
        // without them.
        var hero = Obj("Tarzan", -5.35f, 3.17f).Sprite("myFall0001").Anim().Circle(0.45f).Tagged("Player");
        var script = hero.Script<JumpAndCollision>();
        script.carrierPrefab = Obj("carrier", 0f, 0f).Sprite("carrier").Anim().With<Carrier>().Prefab();
        script.dieMenu = DieMenu();
        script.recordSignPrefab = Obj("recordSign", 0f, 0f).Sprite("recordSign").Anim().With<RecordSignMove>().Prefab();
        script.objectsToBeDeletedPrefab = Obj("ObjectsToBeDeleted", 0f, 0f).Prefab();
        script.achPrefab = achievement;
        script.y8_logo = y8;
        return hero;
    }

    // The progress bar: the marker runs from x -7.5 to -2.9.
    static GameObject Bar()
    {
        var bar = Obj("Indicator", 0f, 0f);
        Obj("barBack", -5.2f, 5f, bar).Sprite("barBack");
        // In Unity this stretches the mask 1.75 times along x; here it changes nothing on screen
        // or in any collider test.
        Obj("barMask", -5.2f, 5f, bar).Sprite("barMask").transform.localScale = new Vector3(1.75f, 1f, 1f);
        Obj("barTarzan", -7.5f, 5f, bar).Sprite("barTarzan");
        return bar;
    }

    static GameObject DieMenu()
    {
        var dieMenu = Obj("dieMenu", 0f, 0f);
        var background = Obj("menuBg", 0f, 0f, dieMenu).Sprite("dieMenuBg").Anim();
        Obj("currScore", 1.5f, 1f, dieMenu).Text();
        Obj("bestScore", 1.5f, 0f, dieMenu).Text();
        Obj("amazingText", 0f, 2.2f, dieMenu).With<SpriteRenderer>();
        foreach (var (name, x, sprite) in new[] { ("tryAgainBtn", -3f, "tryAgainN"), ("menuBtn", 0f, "menuN"), ("submitBtn", 3f, "submitN") })
            Button(name, x, -2.5f, sprite, dieMenu).Anim().Script<EndGame>().menuBg = background;
        return dieMenu.Prefab();
    }

    static GameObject EndGameMenu(GameObject achievement)
    {
        var jane = Obj("Jane", 0f, 0f).Sprite("jane").Anim().Box(0.8f, 1.8f).Tagged("Jane").With<JaneMove>().Prefab();
        var menu = Obj("endGameMenu", 0f, 0f);
        foreach (var (name, x) in new[] { ("endSc1", -2.5f), ("endSc2", 2.5f) })
        {
            var choice = Button(name, x, 1f, name, menu).Anim().Script<EndGame>();
            choice.GetComponent<BoxCollider2D>().size = new Vector2(3f, 2f);
            choice.jane = jane;
            choice.achPrefab = achievement;
        }
        return menu.Prefab();
    }

    // Tutorial hay: bales stacked from the floor up, each a trigger of its own.
    static GameObject Hay(string name, params string[] bales)
    {
        var hay = Obj(name, 0f, 0f);
        for (int i = 0; i < bales.Length; i++) Obj(bales[i], 0f, 0.4f + 0.8f * i, hay).Sprite("hay").Anim().Box(1f, 0.8f).Tagged("Hay");
        return hay.Prefab();
    }

    // An obstacle standing on the floor: its collider is a child, as high as the obstacle.
    static GameObject Block(string name, float width, float height)
    {
        var block = Obj(name, 0f, 0f);
        Obj(name, 0f, height / 2f, block).Sprite(name).Box(width, height).Tagged("Obstacle");
        return block.Prefab();
    }

    // The bird pickup: on its way jumping stops and the camera zooms, then the hero runs into the bird.
    static GameObject BirdPickup()
    {
        var pickup = Obj("birdPickup", 0f, 0f);
        Obj("preventJump", 0f, 5f, pickup).Box(0.2f, 14f).Tagged("PreventJump");
        Obj("zoom", 3f, 5f, pickup).Box(0.2f, 14f).Tagged("Zoom");
        Obj("specialBird", 6f, 5f, pickup).Sprite("specialBird").Anim().Box(1f, 14f).Tagged("BirdSpecial");
        return pickup.Prefab();
    }

    // A spinning banana, the extra jump, before an obstacle that a full jump barely clears.
    static GameObject TallTree()
    {
        var tree = Obj("tallTree", 0f, 0f);
        Obj("banana", -3f, 1.6f, tree).Sprite("banana").Circle(0.35f).Tagged("ExtraJump").With<Banana>();
        Obj("tallLog", 0f, 0.95f, tree).Sprite("tallLog").Box(1f, 1.9f).Tagged("Obstacle");
        return tree.Prefab();
    }

    static GameObject Layer(GameObject parent, string name, float y, float gap)
    {
        var layer = Obj(name, 0f, y, parent);
        for (int i = 0; i < 2; i++) Obj(name + i, i * gap, 0f, layer).Sprite(name);
        return layer;
    }

    static void Audio()
    {
        Obj("Sounds", 0f, 0f).With<AudioSource>().With<Sounds>();
        Obj("Sounds2", 0f, 0f).With<AudioSource>();
    }

    static GameObject MenuButton(string name, float x, float y, GameObject parent, string sprite)
    {
        var button = Obj(name, x, y, parent, -1f).Sprite(sprite).Anim();
        button.Script<BoxCollider>().size = new Vector3(2.6f, 1.1f, 1f);
        return button;
    }

    static GameObject Button(string name, float x, float y, string sprite, GameObject parent = null)
    {
        return Obj(name, x, y, parent, -1f).Sprite(sprite).Box(1f, 0.8f);
    }

    static GameObject Obj(string name, float x, float y, GameObject parent = null, float z = 0f)
    {
        var g = new GameObject(name);
        if (parent is not null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    // Adds a component; a script's Sprite and AudioClip fields get blank art named after the field.
    static T Script<T>(this GameObject g) where T : Component, new()
    {
        var component = g.AddComponent<T>();
        if (component is MonoBehaviour)
            foreach (var field in typeof(T).GetFields())
                if (field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite { name = field.Name });
                else if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip { name = field.Name });
        return component;
    }

    static GameObject With<T>(this GameObject g) where T : Component, new() { g.Script<T>(); return g; }
    static GameObject Anim(this GameObject g) { return g.With<Animator>(); }
    static GameObject Prefab(this GameObject g) { return Engine.Prefab(g); }
    static GameObject Tagged(this GameObject g, string tag) { g.tag = tag; return g; }

    static GameObject Sprite(this GameObject g, string sprite, bool shown = true)
    {
        var renderer = g.Script<SpriteRenderer>();
        renderer.sprite = new Sprite { name = sprite };
        renderer.enabled = shown;
        return g;
    }

    static GameObject Text(this GameObject g, string text = "")
    {
        g.Script<TextMesh>().text = text;
        return g;
    }

    static GameObject Box(this GameObject g, float width, float height)
    {
        g.Script<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    static GameObject Circle(this GameObject g, float radius)
    {
        g.Script<CircleCollider2D>().radius = radius;
        return g;
    }
}
