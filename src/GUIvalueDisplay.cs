/*
 * Drives a UI Text that shows one stat of one party member, chosen by type and number. Awake fills
 * slot 0 from GlobalControl.Instance.Cor. Start writes the first value. HP and MP change only when
 * another script sets the shared doChangeHP or doChangeMP to a member index. The other types are
 * rewritten every frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GUIvalueDisplay : MonoBehaviour {

    const int Min = 0;
    public string type;  //HP,  MP, MaxHP, MaxMP, name
    public int number;   //Which character?
    public Character[] BattleParty = new Character[3];
    public static string value;
    public static int doChangeHP, doChangeMP;

    void Awake()
    {
        LoadData();
    }
	// Use this for initialization
	void Start ()
    {
        // 4 matches no party index from 0 to 2, so it acts as "no pending change". Every instance
        // resets it when it starts.
        doChangeHP = 4;
        doChangeMP = 4;
        if (type.Equals("HP"))
        {
            GetComponent<Text>().text = BattleParty[number].HP + "";
        }
        else if (type.Equals("MP"))
        {
            GetComponent<Text>().text = BattleParty[number].MP + "";
        }
        else if (type.Equals("MaxHP"))
        {
            GetComponent<Text>().text = BattleParty[number].MaxHP + "";
        }
        else if (type.Equals("MaxMP"))
        {
            GetComponent<Text>().text = BattleParty[number].MaxMP + "";
        }
        else if (type.Equals("name"))
        {
            // Any type not listed leaves the text unchanged.
            GetComponent<Text>().text = BattleParty[number].Name + "";
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (type.Equals("HP"))
        {
            // If another script sets doChangeHP to 0, the HP label for member 0 scrambles its
            // digits to the new value over 0.5 seconds. It then resets the flag, so only the first
            // matching label to run consumes it.
            if (doChangeHP == number)
            {
                GetComponent<Text>().DOText(BattleParty[number].HP + "", 0.5f, true, ScrambleMode.Numerals);
                doChangeHP = 4;
            }
        }
        else if (type.Equals("MP"))
        {
            if (doChangeMP == number)
            {
                GetComponent<Text>().DOText(BattleParty[number].MP + "", 0.5f, true, ScrambleMode.Numerals);
                doChangeMP = 4;
            }
        }
        else if (type.Equals("MaxHP"))
        {
            GetComponent<Text>().text = BattleParty[number].MaxHP + "";
        }
        else if (type.Equals("MaxMP"))
        {
            GetComponent<Text>().text = BattleParty[number].MaxMP + "";
        }
        else if (type.Equals("name"))
        {
            GetComponent<Text>().text = BattleParty[number].Name + "";
        }
    }
    void SaveData()
    {
        // This assigns the array reference, so both fields then share one array.
        BattleParty = GlobalControl.Instance.BattleParty;
    }
    void LoadData()
    {
        Reconstruct();
    }
    void Reconstruct()
    {
        // Only slot 0 is filled here. Slots 1 and 2 stay as set in the inspector, and reading them
        // when empty throws.
        BattleParty[0] = GlobalControl.Instance.Cor;
    }
}
