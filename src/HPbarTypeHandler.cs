/*
 * Each frame, picks the icon sprite for the party member at index Type by comparing HP with
 * fractions of MaxHP.
 */
using UnityEngine;

public class HPbarTypeHandler : MonoBehaviour
{
    public Sprite HighHP;
    public Sprite MedHP;
    public Sprite LowHP;
    public int Type;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // For example, with MaxHP 100: HP 51 gives High, HP 50 gives Med, and HP 25 gives Low,
        // since both bounds are strict "greater than".
        if(BattleLogic.BattleParty[Type].HP > (BattleLogic.BattleParty[Type].MaxHP * 0.5f))
        {
            GetComponent<UnityEngine.UI.Image>().sprite = HighHP;
        }
        else if(BattleLogic.BattleParty[Type].HP <= (BattleLogic.BattleParty[Type].MaxHP * 0.5f) && BattleLogic.BattleParty[Type].HP > (BattleLogic.BattleParty[Type].MaxHP * 0.25f))
        {
            GetComponent<UnityEngine.UI.Image>().sprite = MedHP;
        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().sprite = LowHP;
        }
    }
}
