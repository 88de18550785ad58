/*
 * Keeps a single persistent holder of shared game state: party members, enemies, sprites, NP
 * values, trigger flags and music. Other scripts reach it through Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalControl : MonoBehaviour {

    public static GlobalControl Instance;
    public bool inNexus;
    public Character Cor;
    public Combatant Dummy, Boss;
    public GameObject CorSprite, DummySprite, BossSprite;
    public Camera CurrentCam;
    public Character[] BattleParty = new Character[3];
    public List<Combatant> EnemyParty = new List<Combatant>();
    public List<Character> Party = new List<Character>();
    public int curNP, maxNP;
    public bool isShiftReady;
    public Transform CorPosition;
    public bool[] TriggerValue = new bool[3];
    public AudioSource BKGmusic;
    public AudioClip MainTheme, BattleTheme, BossTheme;
    void Awake()
    {
        // This runs before the duplicate check, so a copy that is about to be destroyed still
        // fetches its AudioSource.
        BKGmusic = GetComponent<AudioSource>();
        // The first instance survives scene loads. Any later copy destroys its own GameObject.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start ()
    {
        // The three trigger flags are cleared whenever this object's Start runs.
        TriggerValue[0] = false;
        TriggerValue[1] = false;
        TriggerValue[2] = false;
    }
}
