/*
 * Hides the command slot objects whose command is null in BattleLogic.GUIcurrent. Primary commands
 * are checked at start and when LeftShift or LeftControl is released; alternate commands are
 * checked while either key is held.
 */
using UnityEngine;
using UnityEngine.UI;


public class DisplayToggle : MonoBehaviour {
    public GameObject Wcommand;
    public GameObject Acommand;
    public GameObject Scommand;
    public GameObject Dcommand;
    


	void Start () {
        if(BattleLogic.GUIcurrent.Wcmd == null){
            Wcommand.SetActive(false);
        } 
        if(BattleLogic.GUIcurrent.Acmd == null){
            Acommand.SetActive(false);
        } 
        if(BattleLogic.GUIcurrent.Scmd == null){
            Scommand.SetActive(false);
        } 
        if(BattleLogic.GUIcurrent.Dcmd == null){
            Dcommand.SetActive(false);
        }
	}
	

	void Update () {
		if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.LeftControl)){
            // This branch only deactivates. A slot hidden because its primary is null stays hidden
            // while the key is held, even if its alternate exists.
            if(BattleLogic.GUIcurrent.AltW == null) {Wcommand.SetActive(false);} 
            if(BattleLogic.GUIcurrent.AltA == null) {Acommand.SetActive(false);} 
            if(BattleLogic.GUIcurrent.AltS == null) {Scommand.SetActive(false);} 
            if(BattleLogic.GUIcurrent.AltD == null) {Dcommand.SetActive(false);} 
        }
	
		if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.LeftControl)){
            // On release, each slot is set active exactly when its primary command is non-null,
            // which restores slots hidden by the held branch.
            if(BattleLogic.GUIcurrent.Wcmd == null) {Wcommand.SetActive(false);} else {Wcommand.SetActive(true);}
            if(BattleLogic.GUIcurrent.Acmd == null) {Acommand.SetActive(false);} else {Acommand.SetActive(true);}
            if(BattleLogic.GUIcurrent.Scmd == null) {Scommand.SetActive(false);} else {Scommand.SetActive(true);}
            if(BattleLogic.GUIcurrent.Dcmd == null) {Dcommand.SetActive(false);} else {Dcommand.SetActive(true);}
        }
	}
}
