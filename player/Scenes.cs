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
        SceneManager.builders["Initialization"] = Initialization;
        SceneManager.builders["SampleScene"] = SampleScene;
    }

    /// <summary>
    /// The title, which also makes the combatant prefabs and hands them on through GlobalControl.
    /// </summary>
    static void Initialization()
    {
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
        prefabs.SetActive(false);
        Object.DontDestroyOnLoad(prefabs);
        init.CorSprite = Fighter("Cor", prefabs.transform);
        init.DummySprite = Fighter("Dummy", prefabs.transform);
        init.BossSprite = Fighter("Boss", prefabs.transform);
        init.CurrentCam = cam;
        new GameObject("MusicHandler").AddComponent<MusicHandler>();
        GameObject canvas = Canvas("Canvas");
        canvas.AddComponent<IntroInput>().Fade = Image("Fade", canvas.transform, 960, 540, 0);
    }

    static GameObject Fighter(string name, Transform holder)
    {
        GameObject fighter = Make(name, holder);
        fighter.AddComponent<SpriteRenderer>();
        fighter.AddComponent<Animator>().clips = new[]
        {
            Clip("Idle"),
            Clip("Attacks", "DisplayCommand", "MoveToTarget", "CameraEvent 0", "OnEvent", "Finish"),
            name == "Boss" ? Clip("CastsMagic", "DisplayCommand", "CameraEvent 1", "CastMagic", "ConditionalFinish")
                : Clip("CastsMagic", "DisplayCommand", "CameraEvent 1", "CastMagic")
        };
        fighter.AddComponent<AudioSource>();
        fighter.AddComponent<EventOnAnimation>();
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
        if (name == "Boss")
        {
            GameObject weapon = Make("Weapon", fighter.transform);
            weapon.AddComponent<SpriteRenderer>();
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
        GameObject cor = Make("Cor", null);
        cor.AddComponent<SpriteRenderer>();
        cor.AddComponent<Rigidbody2D>().gravityScale = 1;
        cor.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        cor.AddComponent<Animator>();
        PlayerController player = cor.AddComponent<PlayerController>();
        cam.gameObject.AddComponent<CameraMove>().player = cor;
        GameObject background = Make("Background", null);
        background.AddComponent<SpriteRenderer>();
        GameObject foreground = Make("Foreground", null);
        foreground.AddComponent<SpriteRenderer>();
        GameObject shiftMask = Make("ShiftMask", null);
        shiftMask.AddComponent<SpriteRenderer>();
        ShiftMask shift = shiftMask.AddComponent<ShiftMask>();
        shift.cam = cam;
        shift.Player = cor;
        GameObject canvas = Canvas("Canvas");
        Image dialogueBox = Image("DialogueBox", canvas.transform, 960, -1, 0);
        Text("Text", dialogueBox.transform, 960, -1);
        GameObject transition = Image("Transition", canvas.transform, 960, 540, 1).gameObject;
        GameObject transitionMask = Make("TransitionMask", canvas.transform);
        transitionMask.AddComponent<SpriteRenderer>();
        transitionMask.AddComponent<MaskScalar>().cam = cam;
        FieldTransitionMove move = transition.AddComponent<FieldTransitionMove>();
        move.all = new[] { background, foreground, shiftMask, dialogueBox.gameObject, transition };
        move.Mask = transitionMask;
        move.FromLeft = true;
        move.cam = cam;
        transition.SetActive(false);
        transitionMask.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            DialogueCollision hint = Area("Hint area " + i, 3 + 5 * i).AddComponent<DialogueCollision>();
            hint.Value = i;
            hint.Box = dialogueBox;
        }
        float[] battleX = { 14, 26, 40 };
        for (int i = 0; i < 3; i++)
        {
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
        player.BWfilter = cam.gameObject.AddComponent<PostProcessVolume>();
        new GameObject("MusicHandler").AddComponent<MusicHandler>();
        new GameObject("QuitInput").AddComponent<QuitInput>();
    }

    static GameObject Area(string name, float x)
    {
        GameObject area = Make(name, null);
        area.transform.position = new Vector3(x, 0, 0);
        BoxCollider2D box = area.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 10);
        box.isTrigger = true;
        return area;
    }

    static Camera MainCamera()
    {
        GameObject o = Make("Main Camera", null);
        o.tag = "MainCamera";
        o.transform.position = new Vector3(0, 0, -10);
        return o.AddComponent<Camera>();
    }

    static GameObject Make(string name, Transform parent)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent);
        return o;
    }

    /// <summary>
    /// A screen canvas; the objects on it are placed in screen pixels.
    /// </summary>
    static GameObject Canvas(string name)
    {
        GameObject o = UI(name, null, 0, 0);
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
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    static Text Text(string name, Transform parent, float x, float y)
    {
        return UI(name, parent, x, y).AddComponent<Text>();
    }
}
