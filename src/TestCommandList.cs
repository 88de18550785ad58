/*
 * Shows the first party member's W command name in a text element, and switches to its Alt W
 * command while an Alt key is held.
 */
using UnityEngine;
using UnityEngine.UI;
using BattleLogicEnums;

public class TestCommandList : MonoBehaviour
{
    public string commandname;
    public string totalstring;

    public Character[] BattleParty = new Character[3];

    void Awake()
    {
        // Filled in Awake so that Start can read BattleParty[0] when it builds the first label.
        LoadData();
    }

    // Start is called before the first frame update
    void Start()
    {
        commandname = BattleParty[0].Wcmd.Name;
        totalstring = "W - " + commandname;
        GetComponent<Text>().text = totalstring;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the label returns to W as soon as both Alt keys are released.
        if(Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
        {
            commandname = BattleParty[0].AltW.Name;
            totalstring = "Alt W - " + commandname;
            GetComponent<Text>().text = totalstring;
        }

        else
        {
            commandname = BattleParty[0].Wcmd.Name;
            totalstring = "W - " + commandname;
            GetComponent<Text>().text = totalstring;
        }
    }

    void SaveData()
    {
        // Replaces this array with the global party array reference instead of copying its
        // members.
        BattleParty = GlobalControl.Instance.BattleParty;
    }

    void LoadData()
    {
        Reconstruct();
    }

    //reconstructs the battle party from the WorldState
    void Reconstruct()
	{
        BattleParty[0] = GlobalControl.Instance.Cor;
    }
}
