/*
 * Runs a one-second wipe between the battle camera and an alternate camera. The static OnInit
 * sizes the given mask to the current battle camera's view and places it. It then starts a
 * horizontal DOTween move and sets Init. Once Init is set and that tween has stopped, Update swaps
 * which cameras are enabled and repoints BattleLogic.Logic.BattleCamera. It also sends the player
 * and the first enemy jumping to opposite sides, calls CameraManager and hides the mask. All state
 * is static, so OnInit must run before Update can act.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class BattleShiftMask : MonoBehaviour
{
    public Camera cam;
    public Transform Object;
    static Camera sCam;
    static Transform sObj;
    static float width;
    static float height;
    static bool inNexus;
    static float Ypos;
    static Tween Move;
    static Vector3 Center;

    static bool Init = false;

    /// <summary>
    /// Copies the inspector camera and this object's transform into the static fields so static
    /// code can reach them.
    /// </summary>
    void Start()
    {
        Object = GetComponent<Transform>();
       
        inNexus = GlobalControl.Instance.inNexus;
        sCam = cam;
        sObj = Object;

    }
    void Update()
    {
        // This class never clears Init once OnInit sets it, so after the tween finishes the
        // matching branch below repeats every frame.
        if (Init)
        {
            if (BattleLogic.Logic.inNexus && !Move.IsPlaying())
            {
                
                
                BattleLogic.Logic.AltCamera.enabled = true;
                BattleLogic.Logic.CulledCamera.enabled = false;
                BattleLogic.Logic.BattleCamObj.enabled = false;
              
                BattleLogic.Logic.BattleCamera = BattleLogic.Logic.AltCamera;
                BattleLogic.Logic.CombatantJump(true, BattleLogic.Logic.Cor, "left");
                // Only the first entry of EnemyParty jumps, so the party must hold at least one
                // enemy.
                BattleLogic.Logic.CombatantJump(true, BattleLogic.Logic.EnemyParty[0], "right");
                BattleLogic.Logic.CameraManager(0.5f);
                BattleLogic.Logic.Mask.SetActive(false);
                

            }
            else if (!BattleLogic.Logic.inNexus && !Move.IsPlaying())
            {
                BattleLogic.Logic.AltCamera.enabled = false;
                BattleLogic.Logic.CulledCamera.enabled = true;
                BattleLogic.Logic.BattleCamObj.enabled = true;
                BattleLogic.Logic.BattleCamera = BattleLogic.Logic.BattleCamObj;
                BattleLogic.Logic.CombatantJump(true, BattleLogic.Logic.Cor, "right");
                BattleLogic.Logic.CombatantJump(true, BattleLogic.Logic.EnemyParty[0], "left");
                BattleLogic.Logic.CameraManager(0.5f);
                BattleLogic.Logic.Mask.SetActive(false);
                

            }
        }
    }

    public static void OnInit(GameObject Mask)
    {
        inNexus = GlobalControl.Instance.inNexus;

       //get position of camera rect
        Center = BattleLogic.Logic.BattleCamera.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, 1));
        // The view width in world units is the view height times the aspect ratio. With
        // orthographicSize 5 on a 1920x1080 screen, height is 10 and width is 10 * 1920 / 1080 ≈
        // 17.78.
        width = BattleLogic.Logic.BattleCamera.orthographicSize * 2 * Screen.width / Screen.height;
        height = BattleLogic.Logic.BattleCamera.orthographicSize * 2;
        

        if (BattleLogic.Logic.inNexus)
        {
            BattleLogic.Logic.AltCamera.enabled = true;
            // The alternate camera takes the current view's size and position, so the scene
            // uncovered by the departing mask lines up with what was on screen.
            BattleLogic.Logic.AltCamera.orthographicSize = BattleLogic.Logic.BattleCamera.orthographicSize;
            BattleLogic.Logic.AltCamera.transform.position = BattleLogic.Logic.BattleCamera.transform.position;
            //change scale of object to cover screen manuall the same size as the camera
            Mask.transform.localScale = new Vector3(width, height, 1);
            Mask.transform.position = new Vector3(Center.x, Center.y, 0);

            //moving the object from the left to off screen to the right
            Move = Mask.transform.DOMoveX(Center.x + width, 1, false);
            
        }
        else
        {
            // Re-enables the main battle camera and gives it the current view's size and position
            // while the mask slides in over it.
            BattleLogic.Logic.BattleCamObj.enabled = true;
            BattleLogic.Logic.BattleCamObj.orthographicSize = BattleLogic.Logic.BattleCamera.orthographicSize;
            BattleLogic.Logic.BattleCamObj.transform.position = BattleLogic.Logic.BattleCamera.transform.position;
            Mask.transform.localScale = new Vector3(width, height, 1);
            //set the position of the object to the right of the camera
            Mask.transform.position = new Vector3(Center.x + width, Center.y, 0);
            //moving the object from the right until it covers the screen
            Move = Mask.transform.DOMoveX(Center.x, 1, false);
            
        }

        Init = true;
        
    }

}
