/*
 * Builds the objects of the scene named "Scene" in code whenever the engine loads it. Register
 * hands the engine a factory that constructs a MainScene and stores it in Current. The constructor
 * creates each GameObject through Obj, Label and Click, adds the game's components, and assigns
 * their fields so they point at one another. The public readonly fields keep the components and
 * texts a host reads or clicks after the load. The order of steps inside the constructor matters,
 * because later assignments read fields such as Shoot, Sound, Start and MenuButt that earlier
 * steps have set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for scene "Scene": the objects that the scene file would hold, made in code and
/// wired as the scene wires them. The engine calls the game's scripts; nothing here plays.
/// </summary>
public class MainScene
{
    /// <summary>
    /// Replaced on every load of "Scene", because the factory given to the engine assigns it, so it
    /// always refers to the objects of the latest load.
    /// </summary>
    public static MainScene Current;

    public readonly AudioSource Sound, FailSound;
    public readonly GameObject Control, StartComplect, TopLevel;
    public readonly GameController GameController;
    public readonly Timer Timer;
    public readonly Shoot Shoot;
    public readonly LevelDetect Level;
    public readonly StartButton Start;
    public readonly ToRecord ToRecord;
    public readonly ModButt Up, Down;
    public readonly BallScript BallScript;
    public readonly TrajectoryButt Trajectory;
    public readonly WinNextButt Next, NextLevel;
    public readonly ExchangeButt ExchangeButt;
    public readonly ExchangeButton ExchangeButton;
    public readonly Internet Internet;
    public readonly Menu MenuButt, Play, Restart, SoundOn, SoundOff, Exit;
    public readonly Text Balls, Coins, Lives, Timer_Text;
    /// <summary>
    /// One coin list per slot: the constructor sizes the slots array from this length, so changing
    /// 3 changes how many slots are made. Program indexes it with GameController.Level.
    /// </summary>
    public readonly List<Coin>[] SlotCoins = new List<Coin>[3];

    public static void Register() => Engine.RegisterScene("Scene", () => Current = new MainScene());

    private MainScene()
    {
        // This one source is handed to coins, buttons, the game controller and the ball script as
        // their click or win sound.
        Sound = Obj("Sounds").AddComponent<AudioSource>();
        FailSound = Obj("Fail sound").AddComponent<AudioSource>();
        Obj("Music").AddComponent<AudioGame>();
        // Both cameras carry the tag MainCamera, and both go to GameController.Camers further
        // down.
        var cameras = new[] { Obj("Main Camera", tag: "MainCamera"), Obj("Main Camera (2)", tag: "MainCamera") };

        Control = Obj("GameController", tag: "GameController");
        GameController = Control.AddComponent<GameController>();
        Timer = Control.AddComponent<Timer>();
        var audio = Control.AddComponent<AudioController>();
        var levels = Control.AddComponent<LevelController>();
        Internet = Obj("Ads").AddComponent<Internet>();

        var arm = Obj("ARM", tag: "ARM");
        Shoot = arm.AddComponent<Shoot>();
        // The engine skips Start and Update for a disabled behaviour, so Shoot stays idle until
        // some component sets enabled.
        Shoot.enabled = false;
        arm.AddComponent<Animator>();
        arm.AddComponent<AudioSource>();
        // Spawn is made a child of the arm, so it is killed and deactivated along with the arm.
        Shoot.Spawn = Obj("Spawn", arm);
        Shoot.Bar = Obj("Bar").AddComponent<Image>();
        Shoot.ShootingPointsText = Balls = Label("Balls");
        Shoot.SpeedText = Label("Speed");
        Shoot.GameController = Control;
        Shoot.ShootingPoints = 1;
        // Engine.Prefab makes a template that gets no lifecycle and that no tag search finds, so
        // the tag "Ball" only counts on copies of it.
        var bullet = Engine.Prefab("Ball");
        bullet.tag = "Ball";
        Shoot.Bullet = bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<CircleCollider2D>();

        Coins = Label("Coins");
        var slots = new GameObject[SlotCoins.Length];
        for (int i = 0; i < slots.Length; i++)
        {
            // Slots start inactive and tagged "Slot", so neither they nor their child coins get
            // Start or Update until something activates them.
            slots[i] = Obj("Slot_" + i, active: false, tag: "Slot");
            slots[i].AddComponent<AudioSource>();
            var slot = slots[i].AddComponent<Slot>();
            // The inner loop and LawsDestroy both read this value, so with 3 slots and MaxCoins 2
            // there are 6 Coin objects and each slot's list holds 2.
            slot.MaxCoins = 2;
            slot.ShootingPoints = 3;
            slot.ARM = arm;
            slot.CointsText = Coins;
            slot.GameController = Control;
            var laws = slots[i].AddComponent<LawsDestroy>();
            laws.MaxCoins = slot.MaxCoins;
            laws.Laws = Obj("Laws", slots[i]);
            // The Laws animator starts disabled.
            laws.Laws.AddComponent<Animator>().enabled = false;
            SlotCoins[i] = new List<Coin>();
            for (int j = 0; j < slot.MaxCoins; j++)
            {
                // Coins are children of their slot, which keeps them inactive in the hierarchy
                // while the slot is inactive.
                var coin = Obj("Coin", slots[i]).AddComponent<Coin>();
                coin.gameObject.AddComponent<CircleCollider2D>();
                coin.Slot = slots[i];
                coin.Audio = Sound;
                coin.Shoot = Shoot;
                SlotCoins[i].Add(coin);
            }
        }

        Level = Obj("Level").AddComponent<LevelDetect>();
        // A Text is added to the Level object here directly, rather than through Label.
        Level.gameObject.AddComponent<Text>();
        Level.GameController = Control;

        // The root "Menu" object. Alb, Start, Start_False, Up, Down and ToRecord are made as its
        // children.
        StartComplect = Obj("Menu");
        var alb = Obj("Alb", StartComplect);
        alb.AddComponent<Image>();
        alb.AddComponent<Transparent>().Minus = 0.05f;
        Start = Click<StartButton>("Start", StartComplect);
        Start.Level = Level.gameObject;
        Start.ARM = arm;
        Start.GameController = Control;
        Start.StartComplect = StartComplect;
        Start.AudioSource = Sound;
        // ToRecord later gets this same array instance, not a copy.
        Start.Alb_s = new[] { alb };
        var startControl = StartComplect.AddComponent<MenuButtControl>();
        startControl.GameController = GameController;
        startControl.StartButton = Start.gameObject;
        startControl.StartButton_False = Obj("Start_False", StartComplect);
        // BlackFon is a root object, not a child of the menu.
        startControl.BlackFon = Obj("BlackFon");
        Up = Click<ModButt>("Up", StartComplect);
        Down = Click<ModButt>("Down", StartComplect);
        // Only Up.Added and Down.Denied are set; the other two flags keep their defaults.
        Up.Added = Down.Denied = true;
        Up.GameController = Down.GameController = GameController;
        Up.AudioSource = Down.AudioSource = Sound;
        // TopLevel shares the tag "Slot" with the coin slots, so a search for that tag can return
        // it as well.
        TopLevel = Obj("TOP Level", active: false, tag: "Slot");
        TopLevel.AddComponent<TopLVL>().Shoot = Shoot;
        ToRecord = Click<ToRecord>("ToRecord", StartComplect);
        ToRecord.Level = Level.gameObject;
        ToRecord.ARM = arm;
        ToRecord.GameController = Control;
        ToRecord.StartComplect = StartComplect;
        ToRecord.AudioSource = Sound;
        ToRecord.Alb_s = Start.Alb_s;
        ToRecord.TOPLevel = TopLevel;

        levels.Level_Lok = Obj("Level_Lok");
        // All three level icons start inactive.
        levels.Levels = new[] { Obj("Level icon 0", active: false), Obj("Level icon 1", active: false), Obj("Level icon 2", active: false) };

        var lok = Obj("Lok_Spawn_Balls");
        // Another template, like the ball, that gets no lifecycle of its own.
        var plus = Engine.Prefab("+1");
        plus.AddComponent<BallsPlusUnu>().Lok_Spawn_Balls = lok;
        BallScript = Click<BallScript>("Balls+");
        BallScript.Ball_s_Text = Label("Spare balls");
        BallScript.GameController = Control;
        BallScript.Win_AudioSource = Sound;
        BallScript.No_Win_AudioSource = FailSound;
        BallScript.Shoot = Shoot;
        BallScript.Balls_Plus_Unu = plus;
        BallScript.Lok_Spawn_Balls = lok;

        Trajectory = Click<TrajectoryButt>("Trajectory");
        Trajectory.GameController = GameController;
        Trajectory.ARM = arm;
        Trajectory.AudioSource = Sound;
        ExchangeButt = Click<ExchangeButt>("Exchange points");
        ExchangeButt.GameController = GameController;
        ExchangeButt.AudioSource = Sound;
        ExchangeButton = Click<ExchangeButton>("Exchange ball");
        ExchangeButton.GameController = GameController;
        ExchangeButton.ClickAudio = Sound;
        ExchangeButton.BallScript = BallScript;

        // The pause panel starts inactive, and every button made under it is therefore inactive in
        // the hierarchy.
        var pause = Obj("FULLMenu_inGame", active: false);
        // While this call runs the MenuButt field is still null, so PauseButton's
        // MenuButt?.gameObject gives null. The next line fills it in, and the five buttons made
        // after it get the real object.
        MenuButt = PauseButton("MenuButt", null, pause);
        MenuButt.MenuButt = MenuButt.gameObject;
        MenuButt.MenuButton = true;
        (Play = PauseButton("Play", pause, pause)).PlayButton = true;
        (Restart = PauseButton("Restart", pause, pause)).RestartButton = true;
        (SoundOn = PauseButton("Sound ON", pause, pause)).SoundON = true;
        (SoundOff = PauseButton("Sound OFF", pause, pause)).SoundOFF = true;
        (Exit = PauseButton("Exit", pause, pause)).Exit = true;
        audio.ButtonON = SoundOn.gameObject;
        audio.ButtonOFF = SoundOff.gameObject;
        // MenuButtContr sits on the controller object, and the exit button is given to it after
        // that button exists.
        var exitControl = Control.AddComponent<MenuButtContr>();
        exitControl.Exit_Butt = Exit.gameObject;
        exitControl.Shoot = Shoot;

        // WinPanel reads GameController and Start, so it must run after both are assigned. A
        // readonly field may be passed as out only inside the constructor.
        GameController.WyN = WinPanel("WyN", out Next);
        GameController.WyN_lvl1 = WinPanel("WyN_lvl1", out NextLevel);
        // Post is a child of WyN only; WyN_lvl1 gets no Post_Text.
        var post = Obj("Post", GameController.WyN).AddComponent<Post_Text>();
        post.Ball_s_Text = Label("Post balls", post.gameObject);
        post.Coin_s_Text = Label("Post coins", post.gameObject);
        // All the DEAD panels and TOPDead start inactive.
        GameController.DEAD = Obj("DEAD", active: false);
        GameController.DEAD_h1 = Obj("DEAD_h1", active: false);
        GameController.DEAD_lvl1 = Obj("DEAD_lvl1", active: false);
        GameController.DEAD_h1_lvl1 = Obj("DEAD_h1_lvl1", active: false);
        GameController.TOPDead = Obj("TOPDead", active: false);
        GameController.ClickSound = Sound;
        GameController.BallScript = BallScript;
        GameController.TrajectoryText = Label("Trajectory points");
        GameController.LevelText = Label("lvl");
        // Lives and GameController.HealthText are the same Text instance.
        GameController.HealthText = Lives = Label("Lives");
        GameController.ARM = arm;
        GameController.Shoot = Shoot;
        GameController.Camers = cameras;
        GameController.Slots = slots;
        Timer.TimeText = Timer_Text = Label("Timer");
        Timer.GameController = GameController;
    }

    /// <summary>
    /// Makes one button of the in-game menu. It shares Shoot, Control and Sound, and it reads the
    /// MenuButt field at call time, so it depends on how far the constructor has got.
    /// </summary>
    private Menu PauseButton(string name, GameObject parent, GameObject pause)
    {
        var button = Click<Menu>(name, parent);
        button.Shoot = Shoot;
        button.FULLMenu_inGame = pause;
        button.GameController = Control;
        button.MenuButt = MenuButt?.gameObject;
        button.AudioSource = Sound;
        return button;
    }

    /// <summary>
    /// Makes an inactive panel holding a "Next" button that is wired to the game controller and the
    /// start button. The button comes back through out and the panel as the result.
    /// </summary>
    private GameObject WinPanel(string name, out WinNextButt next)
    {
        var panel = Obj(name, active: false);
        next = Click<WinNextButt>("Next", panel);
        next.GameController = GameController;
        next.StartButton = Start;
        return panel;
    }

    /// <summary>
    /// Sets the tag before the active state and the parent. With active false the object and all
    /// its future children stay inactive in the hierarchy.
    /// </summary>
    private static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.SetActive(active);
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// A child Text object; it is a root object when no parent is given.
    /// </summary>
    private static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    /// <summary>
    /// Adds Button and Image before T, so a host can reach the click event with
    /// GetComponent&lt;Button&gt;() on the returned component, as Program does.
    /// </summary>
    private static T Click<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
    {
        var g = Obj(name, parent);
        g.AddComponent<Button>();
        g.AddComponent<Image>();
        return g.AddComponent<T>();
    }
}
