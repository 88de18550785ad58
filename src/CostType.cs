/*
 * Shows the tag MP for one command slot when that slot's command has a nonzero MP cost, and blank
 * text otherwise. It uses the primary command at start, the alternate while LeftShift or
 * LeftControl is held, and the primary again on release.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostType : MonoBehaviour {
    /// <summary>
    /// Slot key, one of 'W', 'A', 'S' or 'D'; any other character leaves the text unchanged.
    /// </summary>
    public char type;
    public Color MPcolor;
    public Color STcolor;

	void Start () {
        // Overrides any Inspector value before the first tag is drawn.
        MPcolor = new Color32(175, 183, 236, 255);
        switch(type){
            // The tag text is fixed, and only the cost decides whether it appears. For example,
            // cost 5 shows MP and cost 0 shows nothing.
            case 'W': if(BattleLogic.GUIcurrent.Wcmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";};
                break;
            case 'A': if(BattleLogic.GUIcurrent.Acmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}  
                break;
            case 'S': if(BattleLogic.GUIcurrent.Scmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                break;
            case 'D': if(BattleLogic.GUIcurrent.Dcmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                break;
        }
	}
	

	void Update () {
		// The Alt commands are read every frame, so a change to GUIcurrent while the key is down
		// shows up at once.
		if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.LeftControl)){
            switch(type){
                case 'W': if(BattleLogic.GUIcurrent.AltW.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'A': if(BattleLogic.GUIcurrent.AltA.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'S': if(BattleLogic.GUIcurrent.AltS.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'D': if(BattleLogic.GUIcurrent.AltD.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
            }
        }
	
		// This runs after the held branch in the same frame, so the primary tag wins on the
		// release frame even if the other modifier is still held.
		if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.LeftControl)){
            switch(type){
                case 'W': if(BattleLogic.GUIcurrent.Wcmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'A': if(BattleLogic.GUIcurrent.Acmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'S': if(BattleLogic.GUIcurrent.Scmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'D': if(BattleLogic.GUIcurrent.Dcmd.MPcost != 0) {GetComponent<Text>().text = "MP"; GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
            }
        }
	}
}
