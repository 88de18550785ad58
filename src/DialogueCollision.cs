/*
 * When an object named Cor enters this trigger, shows one of two fixed hint messages in a dialogue
 * box. The box slides and fades in, then after five seconds slides and fades back out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DialogueCollision : MonoBehaviour {
    public Image Box;

    public int Value;
    private Text InfoObj;
    private string info;

    // Use this for initialization
    void Start () {
        InfoObj = Box.GetComponentInChildren<Text>();
        // Values other than 0 and 1 leave info null.
        switch(Value){
            case 0: 
                info = "Welcome to The Nexus Core Gameplay Demo!\nPress the left & Right arrow keys to move.";
                break;
            case 1: 
                info = "Press the Shift key to transfer into the Nexus.\nInside the Nexus, gravity is reversed.";
                break;
        }
    }
    
    // Update is called once per frame
    void Update () {
        
    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.name.Equals("Cor")){
            InfoObj.text = info;
            TweenLogic();
        }
    }

    public void TweenLogic(){
        // The box first snaps to y = -1 so each showing starts from the same place. With a screen
        // height of 1080 it then rises to y = 270.
        Box.rectTransform.position = new Vector3(Box.transform.position.x, -1, 0);
        Box.DOFade(1, 0.75f);
        Box.rectTransform.DOMoveY((Screen.height * 0.25f), 0.5f);
        Box.DOFade(0, 0.75f).SetDelay(5f);
        Box.rectTransform.DOMoveY(-1, 0.5f).SetDelay(5f);
    }
}
