/*
 * Runs a turn-based battle scene in Unity. Awake pulls the party, enemies, prefabs and gauge
 * values from the GlobalControl singleton and hides cameras and overlays. Start spawns the
 * sprites, sorts every unit on Spd and fills the first turn queue. Each frame, Update checks the
 * Shift toggle for the Nexus side and plays the entry sequence once isReady is set. It then reads
 * WASD, arrow and Enter input for a player Character's turn, runs the enemy AI once, or advances
 * the queue when no unit is acting. Public methods apply command results, move sprites and
 * cameras, and end the turn, after which GameStateCheck may fade out and load another scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Rendering.PostProcessing;
using DG.Tweening;


public class BattleLogic : MonoBehaviour
{
    /// <summary>
    /// Which side of the shift the battle is on. It is loaded from and saved to GlobalControl,
    /// flipped by NexLogic, and mirrors the positions used by MoveToTarget, CameraByTarget and
    /// ResetPositions.
    /// </summary>
    public bool inNexus;
    /// <summary>
    /// Static three-slot player party. LoadData makes this field refer to the array held by
    /// GlobalControl. Slots may be null, and UnitsOnFieldCalculator, NexLogic and GameStateCheck
    /// skip null slots or count them as down.
    /// </summary>
    public static Character[] BattleParty = new Character[3];
    public Character Cor;
    public Combatant Dummy;
    public Combatant Boss;
    /// <summary>
    /// Reconstruct adds one enemy here, Boss when WhichInfo is 2 and Dummy otherwise. Much of the
    /// class indexes element 0 directly.
    /// </summary>
    public List<Combatant> EnemyParty = new List<Combatant>();
    public List<Character> Party = new List<Character>();
    /// <summary>
    /// Start points this at the same Queue object as TurnOrder, so readers of the static see the
    /// live queue.
    /// </summary>
    public static Queue<Combatant> PublicTurnOrder = new Queue<Combatant>();
    /// <summary>
    /// Scene name picked by GameStateCheck and loaded by ReturnToEndScene once the fade has run.
    /// </summary>
    string WhichScene;

    //Connection to assets and data in Unity Editor
    public GameObject CorSprite;
    public GameObject DummySprite;
    public GameObject BossSprite;
    public GameObject Commands;
    public GameObject RadialHPinstance;
    public GameObject Background;
    public GameObject Foreground;
    [SerializeField] private string AnimState;
    /// <summary>
    /// Nexus gauge. InputManager adds 100 or 200 per confirmed command and clamps the total to
    /// maxNP. NexLogic arms the shift when the gauge is full and zeroes it when the shift happens.
    /// </summary>
    public int curNP;
    public int maxNP;
    public bool isShiftReady;
    /// <summary>
    /// Index into the x-sorted target list of the last picked target. Arrow keys step from this
    /// value.
    /// </summary>
    public static int curSelected = 0;

    //Battle Setup
    public static BattleLogic Logic;
    /// <summary>
    /// Set from outside this class. The next Update then runs the entry sequence once and clears
    /// the flag.
    /// </summary>
    public bool isReady = false;
    public GameObject Mask;
    public GameObject TutorialBox;
    public GameObject Darkener;
    public GameObject NexusGauge;
    public RectTransform ShiftFollow;
    public RectTransform ShiftWord;
    public Image FadingPanel;
    public Text InfoObj;
    /// <summary>
    /// Last value passed to EventHandle. CallNumbers draws values of -1 or less with the heal font
    /// and shows the absolute value.
    /// </summary>
    public static int DmgValue;
    /// <summary>
    /// Combatant whose turn is active. It is null between turns, which makes Update tick or dequeue
    /// the next unit.
    /// </summary>
    private Combatant current;
    /// <summary>
    /// Static copy of current, set only when a player Character starts its turn.
    /// </summary>
    public static Character GUIcurrent;
    /// <summary>
    /// current cast to Character, refreshed on every input frame. EventWrapper, MagicCastWrapper
    /// and DisplayCastedCmd read its SelectedCmd.
    /// </summary>
    public Character player;
    public PostProcessVolume Filter;
    public Canvas GUIcanvas;
    public GameObject CommandCanvas;
    public GameObject Radial;
    public RectTransform CastedCmdDisplay;
    public Camera BattleCamObj;
    public Camera BattleCamera;
    public Camera CulledCamera;
    public Camera AltCamera;
    /// <summary>
    /// World-space centre of the battle camera's view. It is refreshed when the entry sequence
    /// starts.
    /// </summary>
    private Vector3 ScreenC;
    private float ScreenW;
    private float ScreenH;
    public float Xpos;
    public float Ypos;
    private float PosOffset;
    /// <summary>
    /// Home x positions recorded when the entry sequence starts. ResetPositions returns the sprites
    /// to them or to their mirrored places.
    /// </summary>
    private float PlayerStaticX;
    private float EnemyStaticX;
    /// <summary>
    /// While true, NexLogic ignores both the Shift key and the gauge check.
    /// </summary>
    private bool NexLock;
    /// <summary>
    /// Set once the enemy AI has been started for the current turn, so Update does not start it
    /// again. EndTurn clears it.
    /// </summary>
    public bool EnemyTime;
    /// <summary>
    /// 0 targets the acting unit, 1 toggles between the acting unit and the first enemy, and 2
    /// steps along the x-sorted list of units on the field.
    /// </summary>
    private int TargetType;
    /// <summary>
    /// True while a command has been picked and a target is being chosen. Enter only confirms while
    /// this is set.
    /// </summary>
    private bool CanSelect;
    private Combatant Target;
    private Vector3 CameraCurrentPos;
    private Sequence MovementSeq;
    public Text DmgNumber;
    /// <summary>
    /// False until Enter dismisses the tutorial box. Until then SetInfoBox shows the box on every
    /// player-input frame.
    /// </summary>
    private bool HasBeenPressed;
    /// <summary>
    /// Static stage selector. It picks the tutorial text, shows the Nexus gauge at 1 or more, and
    /// at 2 chooses Boss as the enemy and DemoEnd as the scene after a win.
    /// </summary>
    public static int WhichInfo;
    /// <summary>
    /// Every unit that takes ticks: party first, then enemies, then reordered on Spd in Start.
    /// </summary>
    private List<Combatant> TotalUnits = new List<Combatant>();
    /// <summary>
    /// Enemies followed by the non-null BattleParty slots. XvalueSort orders this list for target
    /// selection.
    /// </summary>
    private List<Combatant> UnitsOnField = new List<Combatant>();
    /// <summary>
    /// Units whose tick counter reached zero, in the order CountTicks visited them.
    /// </summary>
    private Queue<Combatant> TurnOrder = new Queue<Combatant>();
    /// <summary>
    /// True at the start of each selection, so TargetManager picks a default target only on the
    /// first frame.
    /// </summary>
    private bool OnInit = true;
    private System.Func<bool> ReturnBool = () => EnterPressed();

    /// <summary>
    /// LoadData must run first, because everything after it uses the Cor, BattleParty and sprite
    /// prefabs it copies in from GlobalControl.
    /// </summary>
    private void Awake()
    {
        LoadData();
        Logic = this;
        isReady = false;
        HasBeenPressed = false;
        EnemyTime = false;
        //Setting up Battle Camera
        BattleCamera.transform.position = Camera.main.transform.position;
        // The z of 1 is the distance from the camera at which the screen centre is turned into a
        // world point.
        ScreenC = BattleCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 1));
        // Visible world width from an orthographic camera. For example, orthographicSize 5 at
        // 1920x1080 gives ScreenH 10 and ScreenW about 17.78, so Xpos is about 4.44 and Ypos is
        // -1.
        ScreenW = BattleCamera.orthographicSize * 2 * Screen.width / Screen.height;
        ScreenH = BattleCamera.orthographicSize * 2;
        Xpos = ScreenW * 0.25f;
        Ypos = -ScreenH * 0.1f;
        PosOffset = ScreenW * 0.25f;
        // Cameras, canvas and overlays stay off until Update sees isReady.
        BattleCamera.enabled = false;
        CulledCamera.enabled = false;
        AltCamera.enabled = false;
        GUIcanvas.enabled = false;
        ShiftFollow.gameObject.SetActive(false);
        //Setting up background and foreground
        Background.transform.position = ScreenC;
        Foreground.transform.position = ScreenC;
        // The mask covers the scene during setup, and Start turns it off once sprites exist.
        Mask.SetActive(true);
        TutorialBox.SetActive(false);
        Darkener.SetActive(false);
        NexusGauge.SetActive(false);
        CastedCmdDisplay.gameObject.SetActive(false);
        ShiftWord.gameObject.SetActive(false);
        FadingPanel.enabled = false;
    }

    private void Start()
    {
        //Setting up characters
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("BattleSystem"));
        // All three sprites are spawned hidden with animators off. The entry sequence in Update
        // shows only Cor and EnemyParty[0].
        Cor.Sprite = Instantiate(CorSprite, new Vector3(Xpos, Ypos, 0), Quaternion.identity);
        Cor.Anim = Cor.Sprite.GetComponent<Animator>();
        Cor.Anim.enabled = false;
        Dummy.Sprite = Instantiate(DummySprite, new Vector3(-Xpos, Ypos, 0), Quaternion.identity);
        Dummy.Anim = Dummy.Sprite.GetComponent<Animator>();
        Dummy.Anim.enabled = false;
        Boss.Sprite = Instantiate(BossSprite, new Vector3(-Xpos, Ypos, 0), Quaternion.identity);
        Boss.Anim = Boss.Sprite.GetComponent<Animator>();
        Boss.Anim.enabled = false;
        Cor.Sprite.SetActive(false);
        Dummy.Sprite.SetActive(false);
        Boss.Sprite.SetActive(false);
        Mask.SetActive(false);
        // Every unit restarts its tick countdown, and enemies are revived. This happens before the
        // turn order is built.
        for (int i = 0; i < Party.Count; i++)
        {
            Party[i].TickReset();
            TotalUnits.Add(Party[i]);
        }
        for (int j = 0; j < EnemyParty.Count; j++)
        {
            EnemyParty[j].TickReset();
            EnemyParty[j].isKO = false;
            TotalUnits.Add(EnemyParty[j]);
        }
        print(TotalUnits.Count.ToString() + ": Total Units in Battle");
        // Orders TotalUnits on Spd. That order decides who is enqueued first when several units
        // reach zero on the same CountTicks pass.
        SortBySpeed(TotalUnits, 0, TotalUnits.Count - 1);
        // Appends without clearing, so it runs once here.
        UnitsOnFieldCalculator();
        // One tick pass. If no unit reaches zero the queue stays empty, and Update keeps calling
        // CountTicks on later frames.
        CountTicks();
        PublicTurnOrder = TurnOrder;
        if (TurnOrder.Count > 0)
        {
            CurrentTurnConvert();
        }
        SaveData();
    }

    private void Update()
    {
        // Runs every frame whatever the turn state, so a shift can happen mid-selection. SaveData
        // every frame keeps GlobalControl in step with the gauge and side.
        NexLogic();
        SaveData();
        if (isReady)
        {
            // The Nexus gauge appears only from stage 1 on.
            if(WhichInfo >= 1)
            {
                NexusGauge.SetActive(true);
            }
            BattleCamera.enabled = true;
            BattleCamera.transform.position = Camera.main.transform.position;
            ScreenC = BattleCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 1));
            SceneManager.UnloadSceneAsync("SampleScene");
            Cor.Sprite.SetActive(true);
            EnemyParty[0].Sprite.SetActive(true);
            Cor.Anim.enabled = true;
            EnemyParty[0].Anim.enabled = true;
            CulledCamera.enabled = true;
            GUIcanvas.enabled = true;
            PosOffset = ScreenW * 0.25f;
            // Home positions are rebuilt around the current centre. With centre x 0 and ScreenW
            // 17.78, PosOffset is 4.44, Cor goes to 4.44 and the enemy to 4.44 - 8.89 = -4.44.
            Xpos = ScreenC.x + PosOffset;
            Ypos = ScreenC.y - ScreenH * 0.1f;
            Vector3 Farright = BattleCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
            // Both combatants start at the top corners of the view, the enemy at the mirrored x,
            // then tween to their homes over 0.5 s.
            Cor.Sprite.transform.position = new Vector3(Farright.x, Farright.y, 0);
            EnemyParty[0].Sprite.transform.position = new Vector3(-Farright.x, Farright.y, 0);
            Cor.Anim.Play("Enter Battle");
            Cor.Sprite.transform.DOMove(new Vector3(Xpos, Ypos, 0), 0.5f);
            EnemyParty[0].Sprite.transform.DOMove(new Vector3(Xpos - (PosOffset * 2), Ypos, 0), 0.5f);
            PlayerStaticX = Xpos;
            EnemyStaticX = Xpos - (PosOffset * 2);
            BattleCamera.transform.position = new Vector3(ScreenC.x, ScreenC.y, BattleCamera.transform.position.z);
            // Zooms to size 5 after a one second delay, while the camera drops to the combatants'
            // height.
            BattleCamera.DOOrthoSize(5, 0.3f).SetDelay(1);
            BattleCamera.transform.DOMove(new Vector3(ScreenC.x, Ypos, BattleCamera.transform.position.z), 0.25f);
            isReady = false;
        }
        // While a unit acts, a Playable unit is driven by key input each frame. An enemy starts
        // its AI only once, guarded by EnemyTime.
        if(current != null)
        {
            current.Cleanup();
            if (current.Playable)
            {
                InputManager();
            }
            else if(!EnemyTime)
            {
                print("Enemy Attacks!");
                current.Anim.SetBool("EntersTurn", true);
                AIinvoke();
            }
        }
        else
        {
            // With no active unit, frames alternate between ticking until something is queued and
            // turning the queue head into current.
            if (TurnOrder.Count <= 0)
            {
                CountTicks();
            }
            else
            {
                CurrentTurnConvert();
            }
        }
    }
    //Handling AI
    private void AIinvoke()
    {
        // The enemy always targets party slot 0 here. The AnimState bool is set after AI has run.
        Target = BattleParty[0];
        current.AI(BattleParty, EnemyParty, BattleCamera);
        AnimEventHandle(current, Target, true);
        EnemyTime = true;
    }
    //Manage Input and the output of the functions called is the graphics desired
    private void InputManager()
    {
        // Each of W, A, S and D picks one command slot. A command with an MP cost needs current.MP
        // at least equal to the cost, otherwise only a message is shown. Picking a command sets
        // the targeting mode and removes the command menu.
        player = (Character)current;
        if (Input.GetKeyDown((KeyCode.W)))
        {
            if (player.Wcmd.MPcost > 0 && current.MP < player.Wcmd.MPcost)
            {
                DisplayInfoInCmdBox("Not Enough MP!");
            }
            else
            {
                CanSelect = player.Wcmd.canSelectTarget;
                TargetType = player.Wcmd.TargetType;
                player.SelectedCmd = player.Wcmd;
                Destroy(CommandCanvas);
            }
        }
        else if (Input.GetKeyDown((KeyCode.A)))
        {
            if (player.Acmd.MPcost > 0 && current.MP < player.Acmd.MPcost)
            {
                DisplayInfoInCmdBox("Not Enough MP!");
            }
            else
            {
                CanSelect = player.Acmd.canSelectTarget;
                TargetType = player.Acmd.TargetType;
                player.SelectedCmd = player.Acmd;
                Destroy(CommandCanvas);
            }
        }
        else if (Input.GetKeyDown((KeyCode.S)))
        {
            if (player.Scmd.MPcost > 0 && current.MP < player.Scmd.MPcost)
            {
                DisplayInfoInCmdBox("Not Enough MP!");
            }
            else
            {
                CanSelect = player.Scmd.canSelectTarget;
                TargetType = player.Scmd.TargetType;
                player.SelectedCmd = player.Scmd;
                Destroy(CommandCanvas);
            }
        }
        else if (Input.GetKeyDown((KeyCode.D)))
        {
            if (player.Dcmd.MPcost > 0 && current.MP < player.Dcmd.MPcost)
            {
                DisplayInfoInCmdBox("Not Enough MP!");
            }
            else
            {
                CanSelect = player.Dcmd.canSelectTarget;
                TargetType = player.Dcmd.TargetType;
                player.SelectedCmd = player.Dcmd;
                Destroy(CommandCanvas);
            }
        }
        EnterPressed();
        // Shows the tutorial box until the player has dismissed it once.
        SetInfoBox(HasBeenPressed);
        // TargetManager also handles Backspace, so it runs even before a command is picked.
        TargetManager();
        // Confirms the target. The caster's state is set to the command and its animation started,
        // and the gauge grows. For example, with curNP 300 and maxNP 400, a magic command gives
        // 500, clamped to 400.
        if (CanSelect && Input.GetKeyDown(KeyCode.Return))
        {
            player.SetState(player.SelectedCmd);
            AnimEventHandle(current, Target, true);
            Destroy(Radial);
            if (player.SelectedCmd.MPcost > 0)
            {
                curNP += 200;
            }
            else
            {
                curNP += 100;
            }
            if (curNP >= maxNP)
            {
                curNP = maxNP;
            }
            // Cleared so later Enter presses do not confirm the same command again.
            CanSelect = false;
        }
    }
    //Handling Target Selection and the display that comes with it
    private void TargetManager()
    {
        if (CanSelect)
        {
            // The x-sorted list is rebuilt every frame while selecting, so it follows sprites that
            // have moved.
            List<Combatant> sortedTargets = XvalueSort();
            switch (TargetType)
            {
                // Self-target only: the camera snaps to the caster, and Enter confirms.
                case 0:
                    Target = current;
                    CameraManager(Target.Sprite.transform.position);
                    break;
                case 1:
                    // On the first frame the default is the first enemy, or the caster for heal
                    // commands, and the HP radial is drawn.
                    if (OnInit && !player.SelectedCmd.isHeal)
                    {
                        Target = EnemyParty[0];
                        CameraManager(Target.Sprite.transform.position);
                        RadialSet(Target);
                        OnInit = false;
                    }
                    else if(OnInit && player.SelectedCmd.isHeal)
                    {
                        Target = current;
                        CameraManager(Target.Sprite.transform.position);
                        RadialSet(Target);
                        OnInit = false;
                    }
                    // Either arrow swaps between the first enemy and the caster, matched by Name.
                    // The radial is redrawn for the new target.
                    if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow))
                    {
                        if (Target.Name.Equals(EnemyParty[0].Name))
                        {
                            Target = current;
                            CameraManager(Target.Sprite.transform.position);
                        }
                        else
                        {
                            Target = EnemyParty[0];
                            CameraManager(Target.Sprite.transform.position);
                        }
                        if (Radial != null)
                        {
                            Destroy(Radial);
                        }
                        RadialSet(Target);
                    }
                    break;
                case 2:
                    // The default is the leftmost unit, or the rightmost when in the Nexus.
                    if (OnInit)
                    {
                        Target = ChangeSelection(sortedTargets, inNexus);
                        CameraManager(Target.Sprite.transform.position);
                        RadialSet(Target);
                        OnInit = false;
                    }
                    // Arrows step one place from curSelected. The overload wraps the index at both
                    // ends and redraws the radial.
                    if (Input.GetKeyDown(KeyCode.LeftArrow))
                    {
                        Target = ChangeSelection(sortedTargets, KeyCode.RightArrow, curSelected - 1, false);
                        CameraManager(Target.Sprite.transform.position);
                    }
                    else if (Input.GetKeyDown(KeyCode.RightArrow))
                    {
                        Target = ChangeSelection(sortedTargets, KeyCode.RightArrow, curSelected + 1, false);
                        CameraManager(Target.Sprite.transform.position);
                    }
                    break;
            }
        }
        // Backspace works whether or not a target is being chosen. It drops the target, resets
        // OnInit so the next selection picks a fresh default, rebuilds the command menu and snaps
        // the camera back to the caster.
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            CanSelect = false;
            Target = null;
            OnInit = true;
            if (Radial != null)
            {
                Destroy(Radial);
            }
            CommandSet();
            CameraManager(current.Sprite.transform.position);
        }
    }
    //Determine the input switch style depending on the target type of selection
    private Combatant ChangeSelection(List<Combatant> Targets, bool inNexus)
    {
        // Only chooses the end of the list; the caller draws the radial.
        int SelectedIndex = 0;
        if (inNexus)
        {
            SelectedIndex = Targets.Count - 1;
        }
        return Targets[SelectedIndex];
    }
    private Combatant ChangeSelection(List<Combatant> Targets, KeyCode input, int pointer, bool noKO)
    {
        // pointer may be one past either end. The skip loop below runs only when noKO is true,
        // moving over KO'd units in the direction of input and wrapping.
        int SelectedIndex = pointer;
        while ((SelectedIndex >= 0 && SelectedIndex <= Targets.Count - 1 && Targets[SelectedIndex].isKO) && noKO)
        {
            if (input.Equals(KeyCode.LeftArrow))
            {
                SelectedIndex--;
            }
            else if (input.Equals(KeyCode.RightArrow))
            {
                SelectedIndex++;
            }
            if (SelectedIndex <= 0)
            {
                SelectedIndex = Targets.Count - 1;
            }
            else if (SelectedIndex >= Targets.Count - 1)
            {
                SelectedIndex = 0;
            }
        }
        // Wraps a stepped index. For example, with 3 targets and curSelected 2, the right arrow
        // passes 3, which becomes 0; from 0 the left arrow passes -1, which becomes 2.
        if(SelectedIndex < 0)
        {
            SelectedIndex = Targets.Count - 1;
        }
        else if(SelectedIndex > Targets.Count - 1)
        {
            SelectedIndex = 0;
        }
        if(Radial != null)
        {
            Destroy(Radial);
        }
        RadialSet(Targets[SelectedIndex]);
        curSelected = SelectedIndex;
        return Targets[SelectedIndex];
    }
    //SELECTION SORTING - Sorts the units on the field by their x position
    private List<Combatant> XvalueSort()
    {
        List<Combatant> SortedArray = new List<Combatant>();
        Combatant temp = UnitsOnField[0];
        float buffer = temp.Sprite.transform.position.x;
        Debug.Log("Before the for loop, we have: " + UnitsOnField.Count.ToString() + "in the list");
        for (int i = 0; i < UnitsOnField.Count; i++)
        {
            if(i+1 < UnitsOnField.Count && UnitsOnField[i + 1].Sprite.transform.position.x <= buffer)
            {
                if(SortedArray.Count == 0)
                {
                    SortedArray.Add(UnitsOnField[i + 1]);
                }
                else
                {
                    for (int x = 0; x < SortedArray.Count; x++)
                    {
                        if (SortedArray[x].Sprite.transform.position.x >= UnitsOnField[i + 1].Sprite.transform.position.x)
                        {
                            SortedArray.Insert(x, UnitsOnField[i + 1]);
                            break;
                        }
                        if (x == SortedArray.Count - 1)
                        {
                            SortedArray.Add(UnitsOnField[i + 1]);
                            break;
                        }
                    }
                }
            }
            else if(i+1 < UnitsOnField.Count && UnitsOnField[i + 1].Sprite.transform.position.x > buffer)
            {
                if (SortedArray.Count == 0)
                {
                    SortedArray.Add(temp);
                    temp = UnitsOnField[i + 1];
                    buffer = temp.Sprite.transform.position.x;
                }
                else
                {
                    for (int x = 0; x < SortedArray.Count; x++)
                    {
                        if (SortedArray[x].Sprite.transform.position.x > buffer)
                        {
                            SortedArray.Insert(x, temp);
                            temp = UnitsOnField[i + 1];
                            buffer = temp.Sprite.transform.position.x;
                            break;
                        }
                        if(x == SortedArray.Count - 1)
                        {
                            SortedArray.Add(temp);
                            temp = UnitsOnField[i + 1];
                            buffer = temp.Sprite.transform.position.x;
                            break;
                        }
                    }
                }

            }
            else if(i+1 == UnitsOnField.Count)
            {
                SortedArray.Add(temp);
            }
        }
        return SortedArray;
    }
    //NEXUS
    private void NexLogic()
    {
        // When the gauge is full and Shift is pressed, the shift runs: the menu is removed, the
        // side flipped and saved, and the shift mask and word shown. The gauge is then reset, and
        // Cor and the first enemy jump out, left when entering the Nexus and right when leaving.
        // Every non-null party slot and every enemy flips isInNexus and has its sprite mirrored.
        if (NexLock == false)
        {
            if (isShiftReady)
            {
                if (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift))
                {
                    Destroy(CommandCanvas);
                    inNexus = !inNexus;
                    SaveData();
                    Mask.SetActive(true);
                    BattleShiftMask.OnInit(Mask);
                    ShiftWordDisplay(ShiftWord);
                    curNP = 0;
                    TweenLogic.swap = true;
                    if (inNexus) {
                        CombatantJump(false, Cor, "left");
                        CombatantJump(false, EnemyParty[0], "left");
                    }
                    else {
                        CombatantJump(false, Cor, "right");
                        CombatantJump(false, EnemyParty[0], "right");
                    }
                    for (int i = 0; i < BattleParty.Length; i++)
                    {
                        if(BattleParty[i] != null)
                        {
                            BattleParty[i].isInNexus = !BattleParty[i].isInNexus;
                            SpriteRenderer SR = BattleParty[i].Sprite.GetComponent<SpriteRenderer>();
                            SR.flipX = !SR.flipX;
                        }
                    }
                    for(int i = 0; i < EnemyParty.Count; i++)
                    {
                        EnemyParty[i].isInNexus = !EnemyParty[i].isInNexus;
                        SpriteRenderer SR = EnemyParty[i].Sprite.GetComponent<SpriteRenderer>();
                        SR.flipX = !SR.flipX;
                    }
                    isShiftReady = false;
                }
            }
            else if(curNP == maxNP)
            {
                isShiftReady = true;
            }
        }
    }
    //TICK SYSTEM
    private void CountTicks()
    {
        // Each unit ticks once. A unit whose TC reaches zero or below is queued and its countdown
        // restarts in the same pass.
        for(int i = 0; i < TotalUnits.Count; i++)
        {
            TotalUnits[i].Tick();
            if(TotalUnits[i].TC <= 0)
            {
                TurnOrder.Enqueue(TotalUnits[i]);
                TotalUnits[i].TickReset();
            }
        }
    }
    private void CurrentTurnConvert()
    {
        if(TurnOrder.Count > 0)
        {
            // A KO'd head is dropped without taking a turn. Otherwise the head is matched against
            // the party slots, then the enemies, and becomes current. A party member also gets the
            // command menu and a fresh target default.
            if (!TurnOrder.Peek().isKO)
            {
                for (int i = 0; i < BattleParty.Length; i++)
                {
                    // The Count checks keep Peek from throwing once the queue has been emptied by
                    // a dequeue.
                    if (TurnOrder.Count == 0)
                    {
                        break;
                    }
                    if (TurnOrder.Peek().Equals(BattleParty[i]))
                    {
                        current = TurnOrder.Dequeue();
                        GUIcurrent = (Character)current;
                        current.Anim.SetBool("EntersTurn", true);
                        OnInit = true;
                        CameraManager();
                        CommandSet();
                        break;
                    }
                }
                for (int i = 0; i < EnemyParty.Count; i++)
                {
                    if (TurnOrder.Count == 0)
                    {
                        break;
                    }
                    if (TurnOrder.Peek().Equals(EnemyParty[i]))
                    {
                        current = TurnOrder.Dequeue();
                        current.Anim.SetBool("EntersTurn", true);
                        CameraManager();
                        break;
                    }
                }
            }
            else
            {
                TurnOrder.Dequeue();
            }
        }
        
    }
    //STATUS HANDLING
    public void EventWrapper()
    {
        // The command's Call returns the value handed to EventHandle. A command that costs MP also
        // refreshes the caster's MP display by party slot. Target must be set, since the damage
        // number is placed at its screen position.
        if(current is Character)
        {
            EventHandle(Target, player.SelectedCmd.Call(current, Target));
            if(player.SelectedCmd.MPcost > 0)
            {
                for(int i = 0; i < BattleParty.Length; i++)
                {
                    if (current.Equals(BattleParty[i]))
                    {
                        GUIeventHandle(i, "MP");
                        break;
                    }
                }
            }
        }
        else
        {
            EventHandle(Target, current.EnemyCommand.Call(current, Target));
        }
        CallNumbers(DmgValue, GetScreenLocation(BattleCamera, Target.Sprite.transform.position));
        
    }
    public void MagicCastWrapper()
    {
        if(current is Character)
        {
            player.SelectedCmd.SetUp(player.SelectedCmd.Name, Target);
        }
        else
        {
            // The Change Mode enemy command is called on the caster alone, while every other enemy
            // command is set up against Target.
            if (current.EnemyCommand.Name.Equals("Change Mode"))
            {
                current.EnemyCommand.Call(current);
            }
            else if(!current.EnemyCommand.Name.Equals("Change Mode"))
            {
                current.EnemyCommand.SetUp(current.EnemyCommand.Name, Target);
            }
        }
    }
    public void EventHandle(Combatant conduit, int value)
    {
        // The preview text is computed from HP before HPchange applies the value. For example, HP
        // 30 and value 45 give -15. HP is then clamped to the range from 0 to MaxHP, and 0 marks
        // the unit KO. The party's HP display is refreshed through its slot index.
        DmgValue = value;
        GUIvalueDisplay.value = (conduit.HP - value).ToString();
        AnimEventHandle(conduit, true);
        conduit.HPchange(value);
        if (conduit.HP <= 0)
        {
            conduit.HP = 0;
            conduit.isKO = true;
        }
        else if(conduit.HP >= conduit.MaxHP)
        {
            conduit.HP = conduit.MaxHP;
        }
        if(conduit is Character)
        {
            for(int i = 0; i < BattleParty.Length; i++)
            {
                if (conduit.Equals(BattleParty[i]))
                {
                    GUIeventHandle(i, "HP");
                    break;
                }
            }
        }
    }
    //GAMESTATE
    public void EndTurn()
    {
        // Hides the command banner and stops the caster's action and the target's hit animations,
        // so Target must still be set. Clearing current makes the next Update advance the queue,
        // and the win and loss checks run last.
        EndCmdDisplay();
        AnimEventHandle(current, Target, false);
        AnimEventHandle(Target, false);
        current.Anim.SetBool("EntersTurn", false);
        current = null;
        CameraManager(true);
        EnemyTime = false;
        if (Mask.activeSelf)
        {
            Mask.SetActive(false);
        }
        GameStateCheck();
    }
    private void SortBySpeed(List<Combatant> list, int left, int right)
    {
        // Recursive partition sort on Spd. Partition returns the split index and each side is
        // sorted further.
        if (left < right)
        {
            int pivot = Partition(list, left, right);

            if (pivot > 1)
            {
                SortBySpeed(list, left, pivot - 1);
            }
            if (pivot + 1 < right)
            {
                SortBySpeed(list, pivot + 1, right);
            }
        }
    }
    private int Partition(List<Combatant> chrs, int left, int right)
    {
        // The first element's Spd is the pivot. Indices move inward past smaller and larger values
        // and out-of-place pairs are swapped. When both ends equal the pivot, left advances so
        // equal pairs are not swapped forever, and right is returned once the indices meet or
        // cross.
        Combatant pivot = chrs[left];
        while (true)
        {
            while (chrs[left].Spd < pivot.Spd)
            {
                left++;
            }
            while (chrs[right].Spd > pivot.Spd)
            {
                right--;
            }
            if (chrs[right].Spd == pivot.Spd && chrs[left].Spd == pivot.Spd)
                left++;
            if (left < right)
            {
                Combatant temp = chrs[right];
                chrs[right] = chrs[left];
                chrs[left] = temp;
            }
            else
            {
                return right;
            }
        }
    }
    private void GameStateCheck()
    {
        int SubCount = 0;
        // The battle is won when every enemy is KO, and an empty enemy list also counts as a win.
        // The next scene is DemoEnd at stage 2, otherwise SampleScene.
        for (int i = 0; i < EnemyParty.Count; i++)
        {
            if(EnemyParty[i].isKO == true)
            {
                SubCount++;
            }
        }
        if(SubCount == EnemyParty.Count)
        {
            print("You Win!");
            SaveData();
            CameraManager(true);
            if(WhichInfo == 2)
            {
                WhichScene = "DemoEnd";
            }
            else
            {
                WhichScene = "SampleScene";
            }
            SceneTransition();
        }
        SubCount = 0;
        // The battle is lost when every party slot is empty or KO. This check runs even after a
        // win has started the transition.
        for (int i = 0; i < BattleParty.Length; i++)
        {
            if (BattleParty[i] == null || BattleParty[i].isKO == true)
            {
                SubCount++;
            }
        }
        if (SubCount == BattleParty.Length)
        {
            print("You Lose...");
            WhichScene = "GameOver";
            SceneTransition();
        }
    }
    IEnumerator ReturnToEndScene()
    {
        // Fades the panel to opaque over 0.5 s after a 1 s delay. The 1.5 s real-time wait lets
        // the fade finish regardless of Time.timeScale before the music switches and the scene
        // loads.
        FadingPanel.DOFade(1, 0.5f).SetDelay(1);
        yield return new WaitForSecondsRealtime(1.5f);
        GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().clip = GlobalControl.Instance.MainTheme;
        GlobalControl.Instance.BKGmusic.GetComponent<AudioSource>().Play();
        LoadSceneType(WhichScene);
    }
    private void SceneTransition()
    {
        // Enabling the panel first lets the fade show. The coroutine is started by its name
        // string.
        FadingPanel.enabled = true;
        StartCoroutine("ReturnToEndScene");
    }
    private void LoadSceneType(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    //GRAPHIC USER INTERFACE and OTHER VISUAL RELATED METHODS
    private static void GUIeventHandle(int num, string type)
    {
        // Hands the party slot index to BarMover and GUIvalueDisplay through their static fields,
        // for HP or MP.
        if (type != null)
        {
            if (type.Equals("HP"))
            {
                BarMover.doChangeHP = num;
                GUIvalueDisplay.doChangeHP = num;
            }
            if (type.Equals("MP"))
            {
                BarMover.doChangeMP = num;
                GUIvalueDisplay.doChangeMP = num;
            }
        }
    }
    private void AnimEventHandle(Combatant Ex, Combatant Tgt, bool Toggle)
    {
        // Uses the bool named by the actor's AnimState.
        Ex.Anim.SetBool(Ex.AnimState, Toggle);
    }
    private void AnimEventHandle(Combatant com, bool Toggle)
    {
        // SetState runs first so that HitState names the current hit animation before the bool is
        // set.
        com.SetState();
        com.Anim.SetBool(com.HitState, Toggle);
    }
    private void CallNumbers(int value, Vector3 location)
    {
        // The number is parented to the GUI canvas at a screen position. For example, -12 shows
        // "12" in the HealNums font, while 0 and positive values use DamageNums. Each number is
        // destroyed after 2 seconds.
        Text NewText = Instantiate(DmgNumber, location, Quaternion.identity, GUIcanvas.transform);
        if (value <= -1)
        {
            NewText.GetComponent<Text>().font = Resources.Load<Font>("HealNums");
        }
        else
        {
            NewText.GetComponent<Text>().font = Resources.Load<Font>("DamageNums");
        }
        NewText.text = Mathf.Abs(value).ToString();
        Destroy(NewText.gameObject, 2.0f);
    }
    public void CommandSet()
    {
        // Replaces any existing menu. The new one is parented to the acting sprite, 1.5 world
        // units to its right, and drawn through the battle camera above Foreground sprites.
        Destroy(CommandCanvas);
        CommandCanvas = Instantiate(Commands, current.Sprite.transform);
        CommandCanvas.transform.position = new Vector3(current.Sprite.transform.position.x + 1.5f, current.Sprite.transform.position.y, 1);
        CommandCanvas.GetComponent<Canvas>().worldCamera = BattleCamera;
        CommandCanvas.GetComponent<Canvas>().sortingLayerName = "Foreground";
        CommandCanvas.GetComponent<Canvas>().sortingOrder = 1;
    }
    private void RadialSet(Combatant tgt)
    {
        // Float division gives the HP fraction. For example, 37 of 50 gives 0.74 and shows "74%".
        float radialValue = (float)tgt.HP / tgt.MaxHP;
        Radial = Instantiate(RadialHPinstance, GUIcanvas.transform);
        RadialHP.value = radialValue;
        RadialPercent.percent = (Mathf.RoundToInt(radialValue*100)).ToString() + "%";
        Radial.transform.position = GetScreenLocation(BattleCamera, tgt.Sprite.transform.position);
    }
    public void CombatantJump(bool JumpIn, Combatant Chr, string WhichSide)
    {
        // Screen size is recomputed because the camera zoom may have changed since Awake.
        ScreenW = (BattleCamera.orthographicSize * 2 * Screen.width) / Screen.height;
        ScreenH = BattleCamera.orthographicSize * 2;
        Vector3 Farright = BattleCamera.ScreenToWorldPoint(new Vector3(BattleCamera.transform.position.x + (ScreenW/2), Screen.height, 0));
        // Jumping in places the unit off-screen, plays the entry animation and tweens it home
        // after 0.5 s. It also stores the camera spot that DelayedReset later moves to. Jumping
        // out plays Jump Out and tweens the unit off to the chosen side.
        if (JumpIn)
        {
            if (WhichSide.Equals("left"))
            {
                Chr.Sprite.transform.position = new Vector3(Chr.Sprite.transform.position.x - Farright.x, Farright.y, 0);
                Chr.Anim.Play("Enter Battle");
                Chr.Sprite.transform.DOMove(new Vector3(Xpos - (PosOffset * 2), Ypos, 0), 0.5f).SetDelay(0.5f);
                CameraCurrentPos = new Vector3(Xpos, Ypos, -10);
            }
            else if(WhichSide.Equals("right"))
            {
                Chr.Sprite.transform.position = new Vector3(ScreenC.x * 2, Farright.y, 0);
                Chr.Anim.Play("Enter Battle");
                Chr.Sprite.transform.DOMove(new Vector3(Xpos, Ypos, 0), 0.5f).SetDelay(0.5f);
                CameraCurrentPos = new Vector3(Xpos - (PosOffset * 2), Ypos, -10);
            }
        }
        else
        {
            if (WhichSide.Equals("left"))
            {
                Chr.Anim.Play("Jump Out");
                Chr.Sprite.transform.DOMove(new Vector3(Chr.Sprite.transform.position.x - (Farright.x / 2), Farright.y, 0), 1);
            }
            else if (WhichSide.Equals("right"))
            {
                Chr.Anim.Play("Jump Out");
                Chr.Sprite.transform.DOMove(new Vector3(Chr.Sprite.transform.position.x + Farright.x, Farright.y, 0), 0.5f);
            }
        }
    }
    private void MoveFollower(RectTransform Obj)
    {
        if (inNexus)
        {
            Obj.transform.position = new Vector3(0, 0, 0);
            Obj.DOLocalMoveX(Screen.width, 0.5f);
        }
        else
        {
            Obj.transform.position = new Vector3(Screen.width * 2, 0, 0);
            Obj.DOLocalMoveX(-Screen.width/2 - 650, 1.1f);
        }
    }
    private void ShiftWordDisplay(RectTransform Obj)
    {
        // Resets the word to visible, full alpha and scale 1 with zero-length tweens. It starts
        // off-screen to the right at mid height, slides to the centre over 0.75 s, then grows to
        // 3x over 0.25 s while fading out.
        Obj.gameObject.SetActive(true);
        Obj.transform.position = new Vector3(Screen.width * 2, Screen.height / 2, 0);
        Obj.GetComponent<Image>().DOFade(1, 0);
        Obj.DOScale(new Vector3(1, 1, 1), 0);
        MovementSeq = DOTween.Sequence();
        MovementSeq.Append(Obj.DOLocalMoveX(ScreenC.x, 0.75f));
        MovementSeq.Append(Obj.DOScale(new Vector3(3, 3, 3), 0.25f));
        Obj.GetComponent<Image>().DOFade(0, 0.25f).SetDelay(0.75f);
    }
    private void DisplayCastedCmd()
    {
        CastedCmdDisplay.gameObject.SetActive(true);
        // The banner starts 11% of the screen height above the top and slides down to the top
        // edge. At 1080 px high it moves from 1198.8 to 1080.
        CastedCmdDisplay.position = new Vector3(CastedCmdDisplay.position.x, Screen.height + (Screen.height * 0.11f), 0);
        if(current is Character)
        {
            CastedCmdDisplay.GetComponentInChildren<Text>().text = player.SelectedCmd.Name;
        }
        else
        {
            CastedCmdDisplay.GetComponentInChildren<Text>().text = current.EnemyCommand.Name;
        }
        CastedCmdDisplay.DOMoveY(Screen.height, 0.1f);
    }
    private void DisplayInfoInCmdBox(string s)
    {
        CastedCmdDisplay.gameObject.SetActive(true);
        CastedCmdDisplay.position = new Vector3(CastedCmdDisplay.position.x, Screen.height + (Screen.height * 0.11f), 0);
        if (current is Character)
        {
            CastedCmdDisplay.GetComponentInChildren<Text>().text = s;
        }
        else
        {
            CastedCmdDisplay.GetComponentInChildren<Text>().text = s;
        }
        CastedCmdDisplay.DOMoveY(Screen.height, 0.1f);
        // The message slides back out after two seconds.
        CastedCmdDisplay.DOMoveY(Screen.height + (Screen.height * 0.11f), 0.1f).SetDelay(2);
    }
    private void EndCmdDisplay()
    {
        CastedCmdDisplay.DOMoveY(Screen.height + (Screen.height * 0.11f), 0.1f);
    }
    //Camera Stuff
    private void UnitsOnFieldCalculator()
    {
        // Appends without clearing, so a second call would list units twice.
        for (int i = 0; i < EnemyParty.Count; i++)
        {
            UnitsOnField.Add(EnemyParty[i]);
        }
        for (int i = 0; i < BattleParty.Length; i++)
        {
            if (BattleParty[i] != null)
            {
                UnitsOnField.Add(BattleParty[i]);
            }
        }
    }
    public void CameraManager()
    {
        // Both cameras glide to the acting unit and zoom to size 5 over 0.3 s. z is kept at -10 so
        // the sprites stay in front of the camera.
        Vector3 CameraPos = new Vector3(current.Sprite.transform.position.x, current.Sprite.transform.position.y, -10);
        BattleCamera.DOOrthoSize(5, 0.3f);
        CulledCamera.DOOrthoSize(5, 0.3f);
        BattleCamera.transform.DOMove(CameraPos, 0.3f);
        CulledCamera.transform.DOMove(CameraPos, 0.3f);
    }
    public void CameraManager(float delay)
    {
        // Re-centres both cameras after delay, then DelayedReset moves them to CameraCurrentPos at
        // twice the delay. A delay of 0.5 centres at 0.5 s and moves away at 1.0 s.
        BattleCamera.DOOrthoSize(5, 0.3f).SetDelay(delay);
        CulledCamera.DOOrthoSize(5, 0.3f).SetDelay(delay);
        BattleCamera.transform.DOMove(new Vector3(ScreenC.x, Ypos, BattleCamera.transform.position.z), 0.5f).SetDelay(delay);
        CulledCamera.transform.DOMove(new Vector3(ScreenC.x, Ypos, CulledCamera.transform.position.z), 0.5f).SetDelay(delay);
        DelayedReset(delay * 2);
    }
    private void CameraManager(Vector3 location)
    {
        // Instant snap of both cameras with no zoom change, used while the target changes.
        BattleCamera.transform.position = new Vector3(location.x, location.y, -10);
        CulledCamera.transform.position = new Vector3(location.x, location.y, -10);
    }
    public void CameraManager(bool reset)
    {
        // Passing false does nothing.
        if (reset)
        {
            BattleCamera.DOOrthoSize(5, 0.3f);
            CulledCamera.DOOrthoSize(5, 0.3f);
            BattleCamera.transform.position = new Vector3(ScreenC.x, Ypos, BattleCamera.transform.position.z);
            CulledCamera.transform.position = new Vector3(ScreenC.x, Ypos, CulledCamera.transform.position.z);
        }
    }
    public void CameraManager(bool reset, float delay)
    {
        if (reset)
        {
            BattleCamera.DOOrthoSize(5, 0.3f).SetDelay(delay);
            CulledCamera.DOOrthoSize(5, 0.3f).SetDelay(delay);
            // Zero-length moves make the cameras jump to the centre once the delay has passed.
            BattleCamera.transform.DOMove(new Vector3(ScreenC.x, Ypos, BattleCamera.transform.position.z), 0.0f).SetDelay(delay);
            CulledCamera.transform.DOMove(new Vector3(ScreenC.x, Ypos, CulledCamera.transform.position.z), 0.0f).SetDelay(delay);
        }
    }
    public void DelayedReset(float delay)
    {
        // Goes to the spot stored by the last CombatantJump. A player's command menu is rebuilt.
        BattleCamera.transform.DOMove(CameraCurrentPos, 0.3f).SetDelay(delay);
        CulledCamera.transform.DOMove(CameraCurrentPos, 0.3f).SetDelay(delay);
        if (current is Character)
        {
            CommandSet();
        }
    }
    public void CameraZoomIn()
    {
        // Only the main battle camera zooms; the culled camera keeps its size.
        BattleCamera.DOOrthoSize(3.5f, 0.1f);
    }
    public void CameraZoomOut()
    {
        BattleCamera.DOOrthoSize(6f, 0.1f);
    }
    public void CameraOnCaster()
    {
        BattleCamera.transform.position = new Vector3(current.Sprite.transform.position.x, current.Sprite.transform.position.y, -10);
    }
    public void CameraByTarget()
    {
        SpriteRenderer sprite = Target.Sprite.GetComponent<SpriteRenderer>();
        Vector3 Bmin = sprite.bounds.min;
        Vector3 Bmax = sprite.bounds.max;
        // Centres on the target's right edge when a player acts outside the Nexus or an enemy acts
        // inside it. Otherwise it uses the left edge, so each side faces the one it strikes.
        if((current is Character && !inNexus) || (!(current is Character) && inNexus))
        {
            BattleCamera.transform.position = new Vector3(Bmax.x, BattleCamera.transform.position.y, -10);
        }
        else
        {
            BattleCamera.transform.position = new Vector3(Bmin.x, BattleCamera.transform.position.y, -10);
        }
        
    }
    public void CameraOnTarget()
    {
        BattleCamera.transform.position = new Vector3(Target.Sprite.transform.position.x, Target.Sprite.transform.position.y, -10);
    }
    public void DisplayCommand()
    {
        DisplayCastedCmd();
    }
    public void MoveToTarget()
    {
        SpriteRenderer sprite = Target.Sprite.GetComponent<SpriteRenderer>();
        Vector3 Bmin = sprite.bounds.min;
        Vector3 Bmax = sprite.bounds.max;
        // Dashes the actor to the target in 0.1 s. Outside the Nexus a player stops 1 unit right
        // of the target's right edge and an enemy at its left edge, and inside the Nexus the sides
        // are mirrored.
        if (!inNexus)
        {
            if (current is Character)
            {
                current.Sprite.transform.DOMoveX(Bmax.x + 1, 0.1f);
            }
            else
            {
                current.Sprite.transform.DOMoveX(Bmin.x, 0.1f);
            }
        }
        else
        {
            if (current is Character)
            {
                current.Sprite.transform.DOMoveX(Bmin.x - 1, 0.1f);
            }
            else
            {
                current.Sprite.transform.DOMoveX(Bmax.x, 0.1f);
            }
        }
    }
    public void ResetPositions()
    {
        // In the Nexus both units move 2*PosOffset so they swap sides. With PlayerStaticX 4.44 and
        // EnemyStaticX -4.44, the player goes to -4.44 and the enemy to 4.44.
        if (inNexus)
        {
            BattleParty[0].Sprite.transform.position = new Vector3(PlayerStaticX - (PosOffset * 2), Ypos, 0);
            EnemyParty[0].Sprite.transform.position = new Vector3(EnemyStaticX + (PosOffset * 2), Ypos, 0);
        }
        else
        {
            BattleParty[0].Sprite.transform.position = new Vector3(PlayerStaticX, Ypos, 0);
            EnemyParty[0].Sprite.transform.position = new Vector3(EnemyStaticX, Ypos, 0);
        }
    }
    public void ResetPositions(bool Shift)
    {
        // Passing false does nothing.
        if (Shift)
        {
            if (inNexus)
            {
                BattleParty[0].Sprite.transform.DOMove(new Vector3(PlayerStaticX - (PosOffset * 2), Ypos, 0), 0.5f);
                EnemyParty[0].Sprite.transform.DOMove(new Vector3(EnemyStaticX + (PosOffset * 2), Ypos, 0), 0.5f);
            }
            else
            {
                BattleParty[0].Sprite.transform.DOMove(new Vector3(PlayerStaticX, Ypos, 0), 0.5f);
                EnemyParty[0].Sprite.transform.DOMove(new Vector3(EnemyStaticX, Ypos, 0), 0.5f);
            }
        }
    }
    //Extra practical information
    public Vector3 GetScreenLocation(Camera c, Vector3 thing)
    {
        // Converts world units to screen pixels so UI elements can sit over sprites.
        return c.WorldToScreenPoint(thing);
    }
    //Tutorial Value Calls and parameters
    //Tutorial info set on first battle entry
    private static bool EnterPressed()
    {
        // True only on the frame Return goes down.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            return true;
        }
        return false;
    }
    private void SetInfoBox(bool pressed)
    {
        if (!pressed)
        {
            Darkener.SetActive(true);
            TutorialBox.SetActive(true);
            TutorialBox.GetComponentInChildren<Text>().text = InfoText(WhichInfo);
            StartCoroutine(InputWait(() => EnterPressed()));
        }
    }
    private IEnumerator InputWait(System.Func<bool> ButtonPressed)
    {
        // WaitUntil checks the predicate every frame until Enter is pressed.
        yield return new WaitUntil(ButtonPressed);
        Darkener.SetActive(false);
        TutorialBox.SetActive(false);
        HasBeenPressed = true;
    }

    private string InfoText(int type)
    {
        // Stages 0 to 2 have text. Any other stage returns null, which empties the tutorial text.
        switch (type)
        {
            case 0:
                return "Basics of Battle:\nWhen it's your party member's turn, Equipped commands will appear to the left of them with their corresponding buttons (WASD for PC). Use Backspace to cancel an action.\nMagic spells like Repos and Jaune require MP to cast, and deal magical damage as opposed to physical.\nMagic spells as well as physical spells can cause a critical hit, which doubles damage/healing.\nIf all of your party members reach 0 HP, it's game over.\nBring your enemies to 0 HP to overcome the battle!\n";
            case 1:
                return "Nexus Mechanics:\nTravelling into the Nexus has powerful properties that let you turn the tables in battle.\nInside the Nexus, Magical power is doubled and Physical Power is halved.\nThe Prism is your Nexus Gauge. At 4 points the Gauge will be filled and you can switch into or out of the Nexus.\nPhysical Commands increase by 1. Magical Commands increase by 2. Critical hits fill the gauge instantly.\nThere is NO turn penalty for switching into or out of the Nexus.\n";
            case 2:
                return "Color Mechanics:\nIn this game, color plays a pivotal role in battle mechanics.\nThis means that you must be inside The Nexus in order to fully analyze the situation and see the colors inside the battlefield.\nPay close attention to the color in this fight and see if you can win!\n";
            case 3:
                break;
            case 4:
                break;
        }
        return null;
    }
    //Saving Gamedata
    private void SaveData()
    {
        // Copies battle state back to GlobalControl and always writes Cor into party slot 0.
        GlobalControl.Instance.inNexus = inNexus;
        GlobalControl.Instance.Cor = Cor;
        GlobalControl.Instance.Dummy = Dummy;
        GlobalControl.Instance.Boss = Boss;
        GlobalControl.Instance.CorSprite = CorSprite;
        GlobalControl.Instance.DummySprite = DummySprite;
        GlobalControl.Instance.BossSprite = BossSprite;
        GlobalControl.Instance.curNP = curNP;
        GlobalControl.Instance.maxNP = maxNP;
        GlobalControl.Instance.BattleParty[0] = Cor;
    }
    private void LoadData()
    {
        inNexus = GlobalControl.Instance.inNexus;
        // BattleParty now refers to the same array as GlobalControl, so writes through either are
        // shared.
        BattleParty = GlobalControl.Instance.BattleParty;
        Cor = GlobalControl.Instance.Cor;
        Dummy = GlobalControl.Instance.Dummy;
        Boss = GlobalControl.Instance.Boss;
        CorSprite = GlobalControl.Instance.CorSprite;
        DummySprite = GlobalControl.Instance.DummySprite;
        BossSprite = GlobalControl.Instance.BossSprite;
        curNP = GlobalControl.Instance.curNP;
        maxNP = GlobalControl.Instance.maxNP;
        Reconstruct();
    }
    private void Reconstruct()
    {
        // Adds to Party and EnemyParty each time it runs. The enemy is picked from the static
        // WhichInfo as set before this scene loaded.
        BattleParty[0] = GlobalControl.Instance.Cor;
        Party.Add(GlobalControl.Instance.Cor);
        if(WhichInfo == 2)
        {
            EnemyParty.Add(GlobalControl.Instance.Boss);
        }
        else
        {
            EnemyParty.Add(GlobalControl.Instance.Dummy);
        }
    }
}
