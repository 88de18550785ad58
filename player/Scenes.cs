/*
 * Builds every scene in code rather than loading saved ones. Register maps each scene name to a
 * builder method in SceneManager.builders, so it must run before the first LoadScene. Each builder
 * creates GameObjects through small chained helpers. Make parents a new object, UI adds a
 * RectTransform at a given position, and Image and Text add a graphic on top. The builder then
 * wires the new components to each other by setting their public fields. Initialization keeps the
 * combatant prefabs alive across loads, and BattleSystem hands its own inactive prefabs to
 * BattleLogic.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.U2D.Animation;
using UnityEngine.UI;

/// <summary>
/// Makes what the editor would have saved in each scene: its objects, components and the fields
/// set on them. Prefabs sit under an inactive holder, so they never run.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // A later assignment under the same name replaces the earlier builder, so each name keeps
        // exactly one builder.
        SceneManager.builders["Initialization"] = Initialization;
        SceneManager.builders["SampleScene"] = SampleScene;
        SceneManager.builders["BattleSystem"] = BattleSystem;
        // Both end scenes share one builder, so they come out identical apart from the scene's
        // name.
        SceneManager.builders["DemoEnd"] = EndScene;
        SceneManager.builders["GameOver"] = EndScene;
    }

    /// <summary>
    /// The title, which also makes the combatant prefabs and hands them on through GlobalControl.
    /// </summary>
    static void Initialization()
    {
        // The tagged main camera is also handed to Initialization as CurrentCam.
        Camera cam = MainCamera();
        GameObject global = new GameObject("GlobalControl");
        global.AddComponent<AudioSource>();
        GlobalControl control = global.AddComponent<GlobalControl>();
        control.MainTheme = Resources.Load<AudioClip>("MainTheme");
        control.BattleTheme = Resources.Load<AudioClip>("BattleTheme");
        control.BossTheme = Resources.Load<AudioClip>("BossTheme");
        new GameObject("AbilityHash").AddComponent<AbilityHash>();
        Initialization init = new GameObject("Initialization").AddComponent<Initialization>();
        GameObject prefabs = new GameObject("Combatant prefabs");
        // The holder is made inactive before any fighter is parented to it, and DontDestroyOnLoad
        // marks its root, so the prefabs outlive the scene loads that follow.
        prefabs.SetActive(false);
        Object.DontDestroyOnLoad(prefabs);
        init.CorSprite = Fighter("Cor", prefabs.transform);
        init.DummySprite = Fighter("Dummy", prefabs.transform);
        init.BossSprite = Fighter("Boss", prefabs.transform);
        init.CurrentCam = cam;
        new GameObject("MusicHandler").AddComponent<MusicHandler>();
        GameObject canvas = Canvas("Canvas");
        // The fade is a full-alpha-0 white image; IntroInput receives it directly rather than
        // looking it up.
        canvas.AddComponent<IntroInput>().Fade = Image("Fade", canvas.transform, 960, 540, 0);
    }

    static GameObject Fighter(string name, Transform holder)
    {
        GameObject fighter = SpriteObject(name, holder);
        // Events in a clip are spaced by their index. For Attacks, DisplayCommand fires at 0.1 s,
        // MoveToTarget at 0.2, CameraEvent with int 0 at 0.3, OnEvent at 0.4 and Finish at 0.5.
        // Only the Boss's CastsMagic gets a fifth event, ConditionalFinish, at 0.5 s.
        fighter.AddComponent<Animator>().clips = new[]
        {
            Clip("Idle"),
            Clip("Attacks", "DisplayCommand", "MoveToTarget", "CameraEvent 0", "OnEvent", "Finish"),
            name == "Boss" ? Clip("CastsMagic", "DisplayCommand", "CameraEvent 1", "CastMagic", "ConditionalFinish")
                : Clip("CastsMagic", "DisplayCommand", "CameraEvent 1", "CastMagic")
        };
        fighter.AddComponent<AudioSource>();
        fighter.AddComponent<EventOnAnimation>();
        // Every fighter gets one particle child per spell, named after the spell. Its
        // ParticleEventHandler stores both the fighter's and the spell's name, so the two strings
        // identify which effect it is.
        foreach (string spell in new[] { "Repos", "Jaune" })
        {
            GameObject particle = Make(spell, fighter.transform);
            particle.AddComponent<ParticleSystem>();
            particle.AddComponent<Animator>().clips = new[] { Clip(spell, "CameraOnTarget", "PlayAudio", "EventTime", "Finish") };
            particle.AddComponent<AudioSource>();
            particle.AddComponent<SendToClass>();
            ParticleEventHandler handler = particle.AddComponent<ParticleEventHandler>();
            handler.CombatantName = name;
            handler.SpellName = spell;
        }
        // Only the Boss carries a Weapon child with a SpriteResolver, and only Cor carries the
        // State text.
        if (name == "Boss")
        {
            GameObject weapon = SpriteObject("Weapon", fighter.transform);
            weapon.AddComponent<SpriteResolver>();
            weapon.AddComponent<WeaponHandler>();
        }
        if (name == "Cor")
        {
            GameObject state = Make("State", fighter.transform);
            state.AddComponent<Canvas>();
            state.AddComponent<SetOrder>();
            Text("Text", state.transform, 0, 1.5f).gameObject.AddComponent<AnimationStateDisplayer>();
        }
        return fighter;
    }

    /// <summary>
    /// A clip whose events, named "Function" or "Function int", come 0.1 s apart.
    /// </summary>
    static AnimationClip Clip(string name, params string[] events)
    {
        AnimationClip clip = new AnimationClip { name = name };
        for (int i = 0; i < events.Length; i++)
        {
            string[] parts = events[i].Split(' ');
            // The first event sits at 0.1 s, not 0. A second word must be an integer, or int.Parse
            // throws. Any words after the second are ignored, and with one word the int parameter
            // is 0.
            clip.AddEvent(new AnimationEvent { time = 0.1f * (i + 1), functionName = parts[0], intParameter = parts.Length > 1 ? int.Parse(parts[1]) : 0 });
        }
        return clip;
    }

    /// <summary>
    /// The field: Cor, the world-shift mask, hint areas at x 3 and 8 and battle areas at x 14, 26
    /// and 40.
    /// </summary>
    static void SampleScene()
    {
        Camera cam = MainCamera();
        GameObject cor = SpriteObject("Cor", null);
        // Cor falls under normal gravity and collides as a 1 by 2 box, which the 1 by 10 trigger
        // areas from Area span vertically.
        cor.AddComponent<Rigidbody2D>().gravityScale = 1;
        cor.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        cor.AddComponent<Animator>();
        PlayerController player = cor.AddComponent<PlayerController>();
        // The same Cor object is handed to the camera, the shift mask, every battle area and the
        // PlayerController, so all of them track one player.
        cam.gameObject.AddComponent<CameraMove>().player = cor;
        GameObject background = SpriteObject("Background", null);
        GameObject foreground = SpriteObject("Foreground", null);
        GameObject shiftMask = SpriteObject("ShiftMask", null);
        ShiftMask shift = shiftMask.AddComponent<ShiftMask>();
        shift.cam = cam;
        shift.Player = cor;
        GameObject canvas = Canvas("Canvas");
        // A y of -1 puts the dialogue box and its text just below the bottom edge, and alpha 0
        // leaves the box invisible.
        Image dialogueBox = Image("DialogueBox", canvas.transform, 960, -1, 0);
        Text("Text", dialogueBox.transform, 960, -1);
        GameObject transition = Image("Transition", canvas.transform, 960, 540, 1).gameObject;
        GameObject transitionMask = SpriteObject("TransitionMask", canvas.transform);
        transitionMask.AddComponent<MaskScalar>().cam = cam;
        FieldTransitionMove move = transition.AddComponent<FieldTransitionMove>();
        // The list handed to FieldTransitionMove also includes the transition object itself.
        move.all = new[] { background, foreground, shiftMask, dialogueBox.gameObject, transition };
        move.Mask = transitionMask;
        move.FromLeft = true;
        move.cam = cam;
        // The transition and its mask are built active, wired, then switched off, so they start
        // hidden.
        transition.SetActive(false);
        transitionMask.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            // With i = 0 the area sits at x 3 and carries Value 0. With i = 1 it sits at x 8 and
            // carries Value 1.
            DialogueCollision hint = Area("Hint area " + i, 3 + 5 * i).AddComponent<DialogueCollision>();
            hint.Value = i;
            hint.Box = dialogueBox;
        }
        float[] battleX = { 14, 26, 40 };
        for (int i = 0; i < 3; i++)
        {
            // WhichInfo follows the array index, so x 14 gives 0, x 26 gives 1 and x 40 gives 2.
            // Reordering battleX changes which battle each area starts.
            BattleCollision battle = Area("Battle area " + i, battleX[i]).AddComponent<BattleCollision>();
            battle.WhichInfo = i;
            battle.TransObj = transition;
            battle.cam = cam;
            battle.Chr = cor;
        }
        player.cam = cam;
        player.ThisObj = cor;
        player.DialogueBox = dialogueBox;
        player.MaskObj = shiftMask;
        player.TransObj = transition;
        player.BattleBkg = background;
        player.BattleFkg = foreground;
        // The volume is added to the camera object, so the player's filter lives on the main
        // camera.
        player.BWfilter = cam.gameObject.AddComponent<PostProcessVolume>();
        new GameObject("MusicHandler").AddComponent<MusicHandler>();
        new GameObject("QuitInput").AddComponent<QuitInput>();
    }

    /// <summary>
    /// The battle, loaded beside the field: BattleLogic with its cameras, backdrop, world-shift
    /// mask, prefabs and interface.
    /// </summary>
    static void BattleSystem()
    {
        BattleLogic logic = new GameObject("BattleLogic").AddComponent<BattleLogic>();
        // The chained assignment gives BattleCamObj and BattleCamera the very same camera.
        logic.BattleCamObj = logic.BattleCamera = Camera("Battle Camera");
        logic.CulledCamera = Camera("Culled Camera");
        logic.AltCamera = Camera("Alt Camera");
        logic.Background = SpriteObject("Background", null);
        logic.Foreground = SpriteObject("Foreground", null);
        logic.Mask = SpriteObject("Mask", null);
        logic.Mask.AddComponent<BattleShiftMask>().cam = logic.BattleCamera;
        Transform prefabs = Make("Battle prefabs", null).transform;
        // This holder is deactivated like the combatant one but is not marked DontDestroyOnLoad.
        prefabs.gameObject.SetActive(false);
        logic.Commands = Commands(prefabs);
        Image radial = Image("RadialHP", prefabs, 0, 0, 0);
        radial.gameObject.AddComponent<RadialHP>();
        Text("Percent", radial.transform, 0, 0).gameObject.AddComponent<RadialPercent>();
        logic.RadialHPinstance = radial.gameObject;
        logic.DmgNumber = Text("DmgNumber", prefabs, 0, 0);
        // The damage number prefab starts fully transparent, overriding Text's default colour.
        logic.DmgNumber.color = new Color(1, 1, 1, 0);
        logic.DmgNumber.gameObject.AddComponent<MoveNumbers>();
        GameObject canvas = Canvas("GUIcanvas");
        logic.GUIcanvas = canvas.GetComponent<Canvas>();
        logic.TutorialBox = Image("TutorialBox", canvas.transform, 960, 540, 1).gameObject;
        Text("Text", logic.TutorialBox.transform, 960, 540);
        logic.Darkener = Image("Darkener", canvas.transform, 960, 540, 0.5f).gameObject;
        logic.NexusGauge = UI("NexusGauge", canvas.transform, 160, 980);
        logic.NexusGauge.AddComponent<Slider>();
        // The type string picks which value the bar follows: "NP" here, "HP" and "MP" in the info
        // panel.
        logic.NexusGauge.AddComponent<BarMover>().type = "NP";
        Image("Full", logic.NexusGauge.transform, 160, 980, 1).gameObject.AddComponent<ToggleDisplay>();
        // The two ToggleDisplay children differ only by isText, which is set on the word and left
        // unset on the image.
        Image("Full word", logic.NexusGauge.transform, 160, 1030, 1).gameObject.AddComponent<ToggleDisplay>().isText = true;
        logic.ShiftFollow = Image("ShiftFollow", canvas.transform, 0, 0, 1).rectTransform;
        logic.ShiftWord = Image("ShiftWord", canvas.transform, 0, 540, 1).rectTransform;
        logic.FadingPanel = Image("FadingPanel", canvas.transform, 960, 540, 0);
        // The fading panel is reset from Image's white to transparent black.
        logic.FadingPanel.color = new Color(0, 0, 0, 0);
        logic.InfoObj = Text("InfoObj", canvas.transform, 960, 100);
        logic.CastedCmdDisplay = Image("CastedCmdDisplay", canvas.transform, 960, 1200, 1).rectTransform;
        Text("Text", logic.CastedCmdDisplay, 960, 1200);
        InfoPanel(canvas.transform);
        Text("Enemy HP", canvas.transform, 300, 100).gameObject.AddComponent<EnemyHPget>();
        Text("Command list", canvas.transform, 1700, 1000).gameObject.AddComponent<TestCommandList>();
        logic.Filter = Make("Filter", null).AddComponent<PostProcessVolume>();
    }

    /// <summary>
    /// The command menu: boxes W, A, S and D, each with an icon, a name, a cost and its unit.
    /// </summary>
    static GameObject Commands(Transform holder)
    {
        GameObject menu = UI("Commands", holder, 0, 0);
        menu.AddComponent<Canvas>();
        DisplayToggle toggle = menu.AddComponent<DisplayToggle>();
        GameObject[] boxes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            char type = "WASD"[i];
            // Rows step down by 0.67: W at y 1, A at 0.33, S at -0.34 and D at -1.01.
            Image box = Image(type.ToString(), menu.transform, 0, 1 - i * 0.67f, 1);
            box.gameObject.AddComponent<BoxTypeDeterminer>().type = type;
            if (type == 'W')
            {
                // Only the W box gets SpecialCommandTweening.
                box.gameObject.AddComponent<SpecialCommandTweening>();
            }
            // Each part reuses its box's y, so the icon, name, cost and unit of one command share
            // a row. They sit at x -0.6, 0, 0.8 and 1.1.
            Image("Icon", box.transform, -0.6f, box.transform.position.y, 1).gameObject.AddComponent<IconTypeDeterminer>().type = type;
            GameObject name = Text("Name", box.transform, 0, box.transform.position.y).gameObject;
            name.AddComponent<CommandNameDisplay>().type = type;
            name.AddComponent<CommandTweening>().Xshift = 0.2f;
            Text("Cost", box.transform, 0.8f, box.transform.position.y).gameObject.AddComponent<CostDisplay>().type = type;
            Text("Unit", box.transform, 1.1f, box.transform.position.y).gameObject.AddComponent<CostType>().type = type;
            boxes[i] = box.gameObject;
        }
        // The fields take the boxes in loop order, so index 0 to 3 must stay W, A, S, D.
        toggle.Wcommand = boxes[0];
        toggle.Acommand = boxes[1];
        toggle.Scommand = boxes[2];
        toggle.Dcommand = boxes[3];
        return menu;
    }

    /// <summary>
    /// Cor's info panel; TweenLogic finds its parts by child order.
    /// </summary>
    static void InfoPanel(Transform canvas)
    {
        // The panel's direct children are, in order, Name, Portrait, HP bar, MP bar, HP, MaxHP, MP
        // and MaxMP. Adding or moving a child here shifts what TweenLogic finds. Fill hangs under
        // the HP bar instead.
        Image panel = Image("Info panel", canvas, 1500, 150, 1);
        panel.gameObject.AddComponent<Mask>();
        TweenLogic tween = panel.gameObject.AddComponent<TweenLogic>();
        tween.Y = -100;
        tween.BarX = 30;
        tween.BarY = 50;
        panel.gameObject.AddComponent<GUIflip>();
        GameObject name = Text("Name", panel.transform, 1400, 200).gameObject;
        name.AddComponent<GUIvalueDisplay>().type = "name";
        name.AddComponent<AlignmentResolve>();
        Image("Portrait", panel.transform, 1300, 150, 1).gameObject.AddComponent<TextFlip>();
        GameObject hp = UI("HP bar", panel.transform, 1550, 170);
        hp.AddComponent<Slider>();
        hp.AddComponent<BarMover>().type = "HP";
        HPbarTypeHandler fill = Image("Fill", hp.transform, 1550, 170, 1).gameObject.AddComponent<HPbarTypeHandler>();
        fill.HighHP = Resources.Load<Sprite>("HighHP");
        fill.MedHP = Resources.Load<Sprite>("MedHP");
        fill.LowHP = Resources.Load<Sprite>("LowHP");
        GameObject mp = UI("MP bar", panel.transform, 1550, 130);
        mp.AddComponent<Slider>();
        mp.AddComponent<BarMover>().type = "MP";
        string[] values = { "HP", "MaxHP", "MP", "MaxMP" };
        for (int i = 0; i < 4; i++)
        {
            // Columns come from i % 2 and rows from i / 2. HP sits at (1500, 170), MaxHP at (1600,
            // 170), MP at (1500, 130) and MaxMP at (1600, 130).
            Text(values[i], panel.transform, 1500 + 100 * (i % 2), 170 - 40 * (i / 2)).gameObject.AddComponent<GUIvalueDisplay>().type = values[i];
        }
    }

    static Camera Camera(string name)
    {
        GameObject o = Make(name, null);
        // Each camera is set back at z -10.
        o.transform.position = new Vector3(0, 0, -10);
        return o.AddComponent<Camera>();
    }

    /// <summary>
    /// "DemoEnd" and "GameOver": a screen that fades in, and Q to quit.
    /// </summary>
    static void EndScene()
    {
        MainCamera();
        Image("Panel", Canvas("Canvas").transform, 960, 540, 1).gameObject.AddComponent<PanelFade>();
        new GameObject("QuitInput").AddComponent<QuitInput>();
    }

    static GameObject Area(string name, float x)
    {
        GameObject area = Make(name, null);
        area.transform.position = new Vector3(x, 0, 0);
        BoxCollider2D box = area.AddComponent<BoxCollider2D>();
        // A trigger 1 wide and 10 tall, centred at y 0, so only crossing x matters.
        box.size = new Vector2(1, 10);
        box.isTrigger = true;
        return area;
    }

    static Camera MainCamera()
    {
        Camera cam = Camera("Main Camera");
        // The tag is a plain string field set after creation.
        cam.gameObject.tag = "MainCamera";
        return cam;
    }

    static GameObject SpriteObject(string name, Transform parent)
    {
        GameObject o = Make(name, parent);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    static GameObject Make(string name, Transform parent)
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root.
        o.transform.SetParent(parent);
        return o;
    }

    /// <summary>
    /// A screen canvas, which sits at the screen's centre; the objects on it are placed in screen
    /// pixels.
    /// </summary>
    static GameObject Canvas(string name)
    {
        GameObject o = UI(name, null, Screen.width / 2, Screen.height / 2);
        o.AddComponent<Canvas>();
        return o;
    }

    static GameObject UI(string name, Transform parent, float x, float y)
    {
        GameObject o = Make(name, parent);
        o.AddComponent<RectTransform>().position = new Vector3(x, y, 0);
        return o;
    }

    static Image Image(string name, Transform parent, float x, float y, float alpha)
    {
        Image image = UI(name, parent, x, y).AddComponent<Image>();
        // The colour is always white; only alpha varies between callers.
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    static Text Text(string name, Transform parent, float x, float y)
    {
        return UI(name, parent, x, y).AddComponent<Text>();
    }
}
