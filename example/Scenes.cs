// The host's part of the scenes: each builder makes one scene's objects and wires the scripts'
// fields, as Unity's scene files do. Art and sounds are blank placeholders that carry a name.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One shared clip, set as the button sound of every menu button, the arrow and every pop-up
    /// button.
    /// </summary>
    private static readonly AudioClip click = new AudioClip("click");

    public static void Register()
    {
        Host.scenes["Splash"] = Splash;
        Host.scenes["Main Menu"] = MainMenu;
        for (int n = 1; n <= 4; n++)
        {
            // A copy for each pass: the lambda would otherwise capture n itself, which is 5 when
            // the loop ends, so every level name would build Level(5).
            int level = n;
            Host.scenes["Level " + n] = () => Level(level);
        }
    }

    /// <summary>
    /// The splash holds one object, whose script gets the next scene's name.
    /// </summary>
    private static void Splash() => Make("Splash").AddComponent<ChangingScene>().namaSplash = "Main Menu";

    private static void MainMenu()
    {
        var title = Make("Title");
        // Play is a hidden child of Title, so it is also out of sight whenever Title is hidden,
        // whatever its own flag.
        var play = Make("Play", title, false);
        var levels = Make("Levels", active: false);
        var levelButtons = Make("Level Buttons", levels);
        var unlock = levelButtons.AddComponent<LevelsUnlock>();
        unlock.levelLock = new Sprite("lock");
        // Index n - 1 holds level n's sprite: Level 2 reads levelUnlock[1], named "level 2".
        unlock.levelUnlock = Enumerable.Range(1, 4).Select(n => new Sprite("level " + n)).ToArray();

        var sound = Make("Sound", active: false);
        var soundButton = sound.AddComponent<SoundButton>();
        soundButton.soundIcon = sound.AddComponent<Image>();
        soundButton.soundOn = new Sprite("sound on");
        soundButton.soundMute = new Sprite("sound mute");
        Set(soundButton, "machine1", new AudioClip("machine 1"));
        var soundIcon = Button(sound, soundButton.OnClicked);

        var credits = Make("Credits");
        var creditsPanel = Make("Credits Panel", active: false);
        var creditsScript = credits.AddComponent<Credits>();
        creditsScript.splashing = creditsPanel;
        // ButtonEvent gets the Button components of Credits and Sound, while CloseManagement below
        // gets the Credits and Sound objects themselves.
        var panelCredit = Button(credits, creditsScript.OnClick);

        var exitPanel = Make("Exit Panel", active: false);
        var fade = Make("Fade", active: false);
        fade.AddComponent<Animator>();

        // Every menu button shares the same fade, Levels, Title, credits button and sound button,
        // and its click calls that button's own ClickedButton; the caller then sets the flag that
        // picks what the click does.
        ButtonEvent Event(GameObject button)
        {
            var buttonEvent = button.AddComponent<ButtonEvent>();
            buttonEvent.splashingPanel = fade;
            buttonEvent.panelMain = levels;
            buttonEvent.levelSelect = title;
            buttonEvent.panelCredit = panelCredit;
            buttonEvent.soundIcon = soundIcon;
            Set(buttonEvent, "buttonSound", click);
            Button(button, buttonEvent.ClickedButton);
            return buttonEvent;
        }
        Event(play).levelSelectButton = true;
        for (int n = 1; n <= 4; n++)
        {
            var level = Make("Level " + n, levelButtons);
            level.AddComponent<Image>().sprite = unlock.levelUnlock[n - 1];
            var start = Event(level);
            start.startButton = true;
            // play is the level to start and delayTime the seconds before it loads; the tests see
            // Level 2 load 2 s after its button is clicked.
            Set(start, "play", n);
            Set(start, "delayTime", 2f);
        }
        Event(Make("Back", levels)).backButton = true;

        foreach (var name in new[] { "Yes", "No" })
        {
            var button = Make(name, exitPanel);
            var close = button.AddComponent<CloseManagement>();
            // Exactly one of close and cancel is true: Yes gets close, No gets cancel.
            close.close = name == "Yes";
            close.cancel = name == "No";
            close.splashingPanel = fade;
            close.exitPanel = exitPanel;
            close.levelSelect = title;
            close.soundIcon = sound;
            close.panelCredit = credits;
            Button(button, close.Clicked);
        }

        var popUp = Make("Main Menu Pop Up").AddComponent<PopUpMainMenu>();
        popUp.mainPanel = levels;
        popUp.exitPanel = exitPanel;
        popUp.creditPanel = creditsPanel;
        var loadData = Make("Load Data").AddComponent<LoadData>();
        loadData.splashingPanel = fade;
        loadData.playButton = play;
        loadData.sound = sound;
    }

    // The spawner stands off the grid by a fraction of a step, so that an item at the starting speed
    // stops close enough to the arrow's centre to reach both end points.
    private static void Level(int n)
    {
        // Children do not move with a parent here, so Indicator and Count are given the spawner's
        // height themselves.
        var spawner = Make("Spawner", y: 4.06f);
        Make("Indicator", spawner, y: 4.06f).AddComponent<Animator>();
        Make("Count", spawner, y: 4.06f).AddComponent<TextMesh>();
        var items = Enumerable.Range(1, 6).Select(i =>
        {
            var tag = i % 2 == 0 ? "Trash" : "Box";
            // Six templates alternate Box and Trash, and (i + 1) / 2 numbers each tag from 1 to 3,
            // so i = 3 and i = 4 give Box Item 2 and Trash Item 2. Prefab takes them out of the
            // scene, so only their copies move and collide.
            var item = Host.Prefab(Make(tag + " Item " + (i + 1) / 2, tag: tag));
            item.AddComponent<Thing>();
            Collider(item);
            return item;
        }).ToArray();
        // The spawner copies from these templates; the tests see a new item every 2 s.
        var spawning = spawner.AddComponent<Spawning>();
        Set(spawning, "type", items);
        Set(spawning, "level", n);
        Set(spawning, "delayTime", 2f);

        // With top and bottom both off, the arrow turns only between 90 and 270 degrees in the
        // tests. It has a collider and no Button, so a click reaches it as OnMouseDown, and items
        // can touch it.
        var arrow = Make("Arrow").AddComponent<Arrow>();
        arrow.bottom = false;
        arrow.top = false;
        Set(arrow, "buttonSound", click);
        Collider(arrow.gameObject);
        // Two steps right of the arrow on the same row; the tests see items head down from here
        // toward Box Point at (2, -2).
        var corner = Make("Corner", x: 2);
        corner.AddComponent<Turning>().SelectDirection = Turning.Directions.Bottom;
        Collider(corner);

        var health = Make("Health");
        health.AddComponent<Health>().health = Enumerable.Range(1, 3).Select(i => Make("Heart " + i, health)).ToArray();
        // Fade In starts shown and Fade Out hidden; the pop-up buttons get Fade Out as their
        // fadeIn field.
        var fadeIn = Make("Fade In");
        fadeIn.AddComponent<Animator>();
        var fadeOut = Make("Fade Out", active: false);
        fadeOut.AddComponent<Animator>();

        var popUps = Make("PopUps");
        var popUpManagement = popUps.AddComponent<PopUpManagement>();
        // Each button's flags come from its name, so Resume, Retry, Home and Next each set one
        // flag; every button also gets the level number and its own pop-up.
        GameObject PopUp(string name, params string[] buttons)
        {
            var popUp = Make(name, popUps, false);
            foreach (var buttonName in buttons)
            {
                var button = Make(buttonName, popUp);
                var pops = button.AddComponent<PopsButtonManagement>();
                pops.levelInfo = n;
                pops.fadeIn = fadeOut;
                pops.parent = popUp;
                pops.resume = buttonName == "Resume";
                pops.retryLevel = buttonName == "Retry";
                pops.home = buttonName == "Home";
                pops.nextLevel = buttonName == "Next";
                Set(pops, "buttonSound", click);
                Button(button, pops.OnClick);
            }
            return popUp;
        }
        popUpManagement.popUpPause = PopUp("Pause", "Resume", "Retry", "Home");
        popUpManagement.popUpWin = PopUp("Win", "Next", "Home");
        popUpManagement.popUpWin.AddComponent<Animator>();
        popUpManagement.popUpLose = PopUp("Lose", "Retry", "Home");

        Check Point(GameObject point)
        {
            var check = point.AddComponent<Check>();
            Set(check, "ppm", popUpManagement);
            Set(check, "trashSound", new AudioClip("trash"));
            Set(check, "endPointSound", new AudioClip("end point"));
            Collider(point);
            return check;
        }
        // Each point carries the tag of the items meant for it. The Animator that the tests see
        // set Sold sits on the Box child, while Trash Point sets Destroying on its own.
        var boxPoint = Make("Box Point", x: 2, y: -2, tag: "Box");
        var box = Make("Box", boxPoint, x: 2, y: -2);
        box.AddComponent<Animator>();
        Set(Point(boxPoint), "boxType", box);
        var trashPoint = Make("Trash Point", x: -2, tag: "Trash");
        trashPoint.AddComponent<Animator>();
        Point(trashPoint);

        var machine = Make("Machine").AddComponent<AudioControl>();
        for (int i = 1; i <= 4; i++)
        {
            // Fields machine1 to machine4 get one clip each; the tests see machine 2 playing at
            // speed step 2.
            Set(machine, "machine" + i, new AudioClip("machine " + i));
        }
        // Made last, LevelManagement starts first: it hides the spawner before LoadData looks for it,
        // and shows it again before LoadData's Delay does.
        Make("Load Data").AddComponent<LoadData>();
        var levelManagement = Make("Level Management").AddComponent<LevelManagement>();
        levelManagement.splashScreen = fadeIn;
        levelManagement.spawnArea = spawner;
    }

    /// <summary>
    /// The parent link only decides whether the object is active, and the position is absolute. A
    /// hidden parent hides its children even when they are active themselves.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        made.SetActive(active);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    private static Button Button(GameObject target, Action onClick)
    {
        var button = target.AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    /// <summary>
    /// Radius 0.25: two of these touch when their centres are closer than 0.5, so 0.49 apart
    /// triggers and 0.5 does not.
    /// </summary>
    private static void Collider(GameObject target) => target.AddComponent<Collider2D>().radius = 0.25f;

    // Sets a serialized field, as Unity does when it loads a scene.
    private static void Set<T>(T script, string field, object value) =>
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
