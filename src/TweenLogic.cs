/*
 * Slides a combatant's info panel and two of its child bars between a lowered layout and a raised
 * layout; the panel is raised while BattleParty[0] leads the turn order. Start records the
 * starting positions and lowers everything. Update then starts one coroutine per frame, chosen by
 * isUp. A static swap flag mirrors the panel when the Nexus side changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using BattleLogicEnums;
using UnityEngine.UI;

public class TweenLogic : MonoBehaviour
{
    /// <summary>
    /// Offsets added to the start position for the lowered panel.
    /// </summary>
    public float X;
    public float Y;
    public float BarX;
    public float BarY;
    public int number;

    /// <summary>
    /// True while the panel is raised. Each coroutine sets it only after its tween completes.
    /// </summary>
    private bool isUp;
    private float CurX;
    private float curY;

    private float HPX;
    private float HPY;
    private float MPX;
    private float MPY;

    /// <summary>
    /// Start's local x; mirroring moves the panel between this value and its negation.
    /// </summary>
    private float localX;

    //for side swap bool
    public static bool swap;


    //this Combatant
    private Combatant current;

    // Start is called before the first frame update
    void Start()
    {
        CurX = transform.position.x;
        curY = transform.position.y;

        // Children 2 and 3 are the bars and children 4 to 7 are toggled by layout, so the panel
        // needs at least eight children in this order.
        HPX = transform.GetChild(2).transform.position.x;
        HPY = transform.GetChild(2).transform.position.y;
        MPX = transform.GetChild(3).transform.position.x;
        MPY = transform.GetChild(3).transform.position.y;

        isUp = true;
        
        current = BattleLogic.GUIcurrent;

        localX = transform.localPosition.x;

        // swap is static and shared by every TweenLogic. Setting it from inNexus lets Update
        // mirror a panel that starts on the Nexus side.
        if(GlobalControl.Instance.inNexus)
		{
            swap = true;
        }

        else
		{
            swap = false;
        }
        
        //Default mode
        transform.DOMove(new Vector3(CurX + X, curY + Y, 0), 0.5f);
        isUp = false;

        //Mask
        GetComponent<Mask>().enabled = true;

        //stat bars
        transform.GetChild(2).DOMove(new Vector3(HPX - BarX - 11, HPY - BarY, 0), 0.5f);
        // With BarX 10 and BarY 30, the first bar moves 21 left and 30 down, and the second moves
        // 10 left and 10 down.
        transform.GetChild(3).DOMove(new Vector3(MPX - BarX, MPY - (BarY - 20), 0), 0.5f);
        
        //properties
        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(5).gameObject.SetActive(false);
        transform.GetChild(6).gameObject.SetActive(false);
        transform.GetChild(7).gameObject.SetActive(false);
        GetComponent<Image>().sprite = Resources.Load<Sprite>("Info Box");
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing runs on an empty turn order, since the coroutines Peek at its front.
        if(BattleLogic.PublicTurnOrder.Count > 0)
        {
            current = BattleLogic.GUIcurrent;
            //whether my character is currently moving
            if(isUp)
            {
                StartCoroutine("DownCoroutine");
            }

            else if(!isUp)
            {
                StartCoroutine("UpCoroutine");
            }
        }

        // Each swap tweens the local x to the other side and negates the x scale, then clears the
        // shared flag.
        if(GlobalControl.Instance.inNexus && swap)
		{
            transform.DOLocalMoveX(-localX, 0.4f);
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            swap = false;
        }

        else if(!GlobalControl.Instance.inNexus && swap)
		{
            transform.DOLocalMoveX(localX, 0.4f);
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            swap = false;
        }
    }

    /// <summary>
    /// Acts only when someone other than BattleParty[0] leads the turn order; otherwise it ends at
    /// once and isUp stays the same.
    /// </summary>
    IEnumerator DownCoroutine()
    {
        //whether my character isn't moving
        if(!BattleLogic.PublicTurnOrder.Peek().Name.Equals(GlobalControl.Instance.BattleParty[0].Name))
        {
            //Triggered only once everytime cycle changes

            //For default placement
            Tween tweencoroutine;

            if(!GlobalControl.Instance.inNexus)
            {
                //down
                tweencoroutine = transform.DOMove(new Vector3(CurX + X, curY + Y, 0), 0.5f);
                transform.GetChild(2).DOMove(new Vector3(HPX - BarX - 11, HPY - BarY, 0), 0.5f);
                transform.GetChild(3).DOMove(new Vector3(MPX - BarX, MPY - (BarY - 20), 0), 0.5f);
            }

            else
			{
                // On the Nexus side x ignores X and is shifted 270 left. CurX 500 and X 40 give
                // 540 normally but 230 in the Nexus.
                tweencoroutine = transform.DOMove(new Vector3(CurX - 270, curY + Y, 0), 0.5f);
                transform.GetChild(2).DOMove(new Vector3(HPX + BarX - 270, HPY - BarY, 0), 0.5f);
                transform.GetChild(3).DOMove(new Vector3(MPX + BarX + 28 - 270, MPY - (BarY - 20), 0), 0.5f);


            }


            //Default Placing
            GetComponent<Mask>().enabled = true;

            transform.GetChild(4).gameObject.SetActive(false);
            transform.GetChild(5).gameObject.SetActive(false);
            transform.GetChild(6).gameObject.SetActive(false);
            transform.GetChild(7).gameObject.SetActive(false);
            GetComponent<Image>().sprite = Resources.Load<Sprite>("Info Box");

            //ends corouine
            yield return tweencoroutine.WaitForCompletion();
            isUp = false;
            // StopAllCoroutines also ends any copies started on later frames while this tween ran.
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Counterpart of DownCoroutine; acts only when BattleParty[0] leads the turn order.
    /// </summary>
    IEnumerator UpCoroutine()
    {
        //whether my character is moving
        if(BattleLogic.PublicTurnOrder.Peek().Name.Equals(GlobalControl.Instance.BattleParty[0].Name))
        {
            //Triggered only once everytime it hits

            Tween tweencoroutine;

            //Default placement
            if(!GlobalControl.Instance.inNexus)
            {
                //up
                tweencoroutine = transform.DOMove(new Vector3(CurX, curY, 0), 0.5f);
                transform.GetChild(2).DOMove(new Vector3(HPX, HPY, 0), 0.5f);
                transform.GetChild(3).DOMove(new Vector3(MPX, MPY, 0), 0.5f);
            }
            
            else
			{
                // With CurX 500 and X 40, the raised panel sits at 500 normally but at 270 in the
                // Nexus.
                tweencoroutine = transform.DOMove(new Vector3(CurX + X - 270, curY, 0), 0.5f);
                transform.GetChild(2).DOMove(new Vector3(HPX - 11 - 270, HPY, 0), 0.5f);
                transform.GetChild(3).DOMove(new Vector3(MPX + 28 -270, MPY, 0), 0.5f);
            }

            //Default placement
            GetComponent<Mask>().enabled = false;

            // The raised layout shows children 4 to 7 and disables the Mask; the lowered layout
            // reverses both.
            transform.GetChild(4).gameObject.SetActive(true);
            transform.GetChild(5).gameObject.SetActive(true);
            transform.GetChild(6).gameObject.SetActive(true);
            transform.GetChild(7).gameObject.SetActive(true);
            GetComponent<Image>().sprite = Resources.Load<Sprite>("Info Box");

            //ends corouine
            yield return tweencoroutine.WaitForCompletion();
            isUp = true;
            StopAllCoroutines();
        }
    }
}
