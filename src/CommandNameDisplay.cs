/*
 * Labels one command slot, picked by the type character, with a command name from
 * BattleLogic.GUIcurrent. It shows the primary command at start, the alternate command while
 * LeftShift or LeftControl is held, and the primary again on the frame either key is released.
 * Nothing is cached, so the label follows GUIcurrent as it changes.
 */
using UnityEngine;
using UnityEngine.UI;



public class CommandNameDisplay : MonoBehaviour {
    /// <summary>
    /// Slot key, one of 'W', 'A', 'S' or 'D'; any other character leaves the text untouched.
    /// </summary>
    public char type;


    void Start () {
        switch(type){
            case 'W': GetComponent<Text>().text = BattleLogic.GUIcurrent.Wcmd.Name;
                break;
            case 'A': GetComponent<Text>().text = BattleLogic.GUIcurrent.Acmd.Name;
                break;
            case 'S': GetComponent<Text>().text = BattleLogic.GUIcurrent.Scmd.Name;
                break;
            case 'D': GetComponent<Text>().text = BattleLogic.GUIcurrent.Dcmd.Name;
                break;
        }
	}
	

	void Update () {
		if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.LeftControl)){
            switch(type){
                case 'W': GetComponent<Text>().text = BattleLogic.GUIcurrent.AltW.Name;
                    break;
                case 'A': GetComponent<Text>().text = BattleLogic.GUIcurrent.AltA.Name;
                    break;
                case 'S': GetComponent<Text>().text = BattleLogic.GUIcurrent.AltS.Name;
                    break;
                case 'D': GetComponent<Text>().text = BattleLogic.GUIcurrent.AltD.Name;
                    break;
            }
        }
	
		// This runs after the held-key branch. If one key is released while the other is still
		// held, the primary name shows for that frame and the alternate returns on the next.
		if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.LeftControl)){
            switch(type){
                case 'W': GetComponent<Text>().text = BattleLogic.GUIcurrent.Wcmd.Name;
                    break;
                case 'A': GetComponent<Text>().text = BattleLogic.GUIcurrent.Acmd.Name;
                    break;
                case 'S': GetComponent<Text>().text = BattleLogic.GUIcurrent.Scmd.Name;
                    break;
                case 'D': GetComponent<Text>().text = BattleLogic.GUIcurrent.Dcmd.Name;
                    break;
            }
        }
	}
}
