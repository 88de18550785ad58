/*
 * Places a weapon sprite on one side of its holder, and picks its sprite and flip from the
 * battle's Nexus state.
 */
using UnityEngine;
using BattleLogicEnums;
using UnityEngine.U2D.Animation;

public class WeaponHandler : MonoBehaviour
{
    private SpriteResolver Mode;
    private SpriteRenderer ThisObj;
    
    // Start is called before the first frame update
    void Start()
    {
        Mode = GetComponent<SpriteResolver>();
        ThisObj = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetComponentInParent searches this object first, and this object has its own
        // SpriteRenderer. So this reads the flipX set below on the previous frame.
        if(GetComponentInParent<SpriteRenderer>().flipX)
		{
            transform.localPosition = new Vector3(1.39f, transform.localPosition.y, 0);
        }

        else
		{
            transform.localPosition = new Vector3(-1.39f, transform.localPosition.y, 0);
        }

        if(!BattleLogic.Logic.inNexus)
		{
            Mode.SetCategoryAndLabel("Gray", "Entry");
            ThisObj.flipX = true;
        }

        else
		{
            ThisObj.flipX = false;
            // Inside the Nexus, the category comes from the boss's Mode string.
            Mode.SetCategoryAndLabel(BattleLogic.Logic.Boss.Mode, "Entry");
        }
    }
}
