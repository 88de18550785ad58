/*
 * Creates the starting character and combatants when the scene starts and fills the party lists
 * and size counters. It then copies the characters, sprites, NP values and camera into the shared
 * GlobalControl.Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Initialization : MonoBehaviour
{
    public bool inNexus;
    public Character Cor;
    public Combatant Dummy;
    public Combatant Boss;
    public GameObject CorSprite;
    public GameObject DummySprite;
    public GameObject BossSprite;
    public Camera CurrentCam;

    /// <summary>
    /// Fixed at three slots; Start fills only slot 0 and leaves the other two null.
    /// </summary>
    public Character[] BattleParty = new Character[3];
    public List<Combatant> EnemyParty = new List<Combatant>();
    public List<Character> Party = new List<Character>();

    // data for stats that are shown
    public int DmgValue, curNP, maxNP, BattlePartySize, PartySize, EnemyPartySize;
    public bool isShiftReady;

    private void Awake()
    {
    }

    private void Start()
    {
        inNexus = false;
        Cor = new Character("Cor");
        Dummy = new Combatant("Dummy");
        Boss = new Combatant("Boss");
    
        // Dummy is created but added to no list, so Cor and Boss are the only members.
        BattleParty[0] = Cor;
        Party.Add(Cor);
        EnemyParty.Add(Boss);

        DmgValue = 0;
        curNP = 0;
        maxNP = 400;
        BattlePartySize = 3;
        // Read after the Adds, so both sizes are 1 here.
        PartySize = Party.Count;
        EnemyPartySize = EnemyParty.Count;

        // Must stay last because it copies the fields set above; the lists and size counters are
        // not copied.
        SaveData();
    }

    private void SaveData()
    {
        GlobalControl.Instance.inNexus = inNexus;
        GlobalControl.Instance.Cor = Cor;
        GlobalControl.Instance.Dummy = Dummy;
        GlobalControl.Instance.Boss = Boss;
        GlobalControl.Instance.CorSprite = CorSprite;
        GlobalControl.Instance.DummySprite = DummySprite;
        GlobalControl.Instance.BossSprite = BossSprite;
        GlobalControl.Instance.curNP = curNP;
        GlobalControl.Instance.maxNP = maxNP;
        GlobalControl.Instance.CurrentCam = CurrentCam;
    }

    private void Deconstruct()
    {
    }

    private void Reconstruct()
    {
    }
}
