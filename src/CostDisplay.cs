/*
 * Shows the MP cost of one command slot as a number, or clears the text when the cost is zero. It
 * uses the primary command at start, the alternate while LeftShift or LeftControl is held, and the
 * primary again on the frame either key is released.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostDisplay : MonoBehaviour {
    /// <summary>
    /// Slot key, one of 'W', 'A', 'S' or 'D'; other characters leave the text as it is.
    /// </summary>
    public char type;
    /// <summary>
    /// Colour applied to the cost text; Start replaces any Inspector value.
    /// </summary>
    public Color MPcolor;
    public Color STcolor;

	void Start () {
        // This is set before the switch so the first label already uses it; alpha 255 makes it
        // fully opaque.
        MPcolor = new Color32(175, 183, 236, 255);
        switch(type){
            // For example, a cost of 12 becomes the text 12 in MPcolor. A cost of 0 gives an empty
            // string, and the colour is left as it was since nothing is drawn.
            case 'W': if(BattleLogic.GUIcurrent.Wcmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Wcmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                break;
            case 'A': if(BattleLogic.GUIcurrent.Acmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Acmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                break;
            case 'S': if(BattleLogic.GUIcurrent.Scmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Scmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                break;
            case 'D': if(BattleLogic.GUIcurrent.Dcmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Dcmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                break;
        }
	}
	

	void Update () {
		// GetKey is true on every frame the key is down, so the alternate cost is rewritten each
		// frame rather than once.
		if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.LeftControl)){
            switch(type){
                case 'W': if(BattleLogic.GUIcurrent.AltW.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.AltW.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'A': if(BattleLogic.GUIcurrent.AltA.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.AltA.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'S': if(BattleLogic.GUIcurrent.AltS.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.AltS.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'D': if(BattleLogic.GUIcurrent.AltD.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.AltD.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
            }
        }
	
		// This is checked after the held branch. If one modifier is released while the other stays
		// down, this frame shows the primary cost and the next frame shows the alternate again.
		if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.LeftControl)){
            switch(type){
                case 'W': if(BattleLogic.GUIcurrent.Wcmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Wcmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'A': if(BattleLogic.GUIcurrent.Acmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Acmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'S': if(BattleLogic.GUIcurrent.Scmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Scmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
                case 'D': if(BattleLogic.GUIcurrent.Dcmd.MPcost != 0) {GetComponent<Text>().text = BattleLogic.GUIcurrent.Dcmd.MPcost.ToString(); GetComponent<Text>().color = MPcolor;} else {GetComponent<Text>().text = "";}
                    break;
            }
        }
	}
}
