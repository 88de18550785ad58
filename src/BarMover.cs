/*
 * Drives a UI Slider that shows a party member's HP or MP at index number, or the global NP,
 * chosen by the type string. Start sets the range and the starting value. Update tweens toward the
 * current value over half a second. For HP and MP, it tweens only when the shared static request
 * field equals this bar's number. Reconstruct fills only slot 0 of BattleParty, from
 * GlobalControl's Cor.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BarMover : MonoBehaviour
{
    public string type;
    public int number;
    public Character[] BattleParty = new Character[3];
    public static int doChangeHP, doChangeMP;
    private const int Min = 0;

    private void Awake()
    {
        LoadData();
    }

    private void Start()
    {
        LoadData();
        // Four matches no index of the three-slot party, so it means no pending request. Because
        // the field is static, each bar's Start clears it for every bar.
        doChangeHP = 4;
        GetComponent<Slider>().minValue = Min;

        if (type.Equals("HP"))
        {
            GetComponent<Slider>().maxValue = BattleParty[number].MaxHP;
            GetComponent<Slider>().value = BattleParty[number].HP;
        }

        if (type.Equals("MP"))
        {
            GetComponent<Slider>().maxValue = BattleParty[number].MaxMP;
            GetComponent<Slider>().value = BattleParty[number].MP;
        }

        if (type.Equals("NP"))
        {
            GetComponent<Slider>().maxValue = GlobalControl.Instance.maxNP;
            GetComponent<Slider>().value = GlobalControl.Instance.curNP;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (type.Equals("HP"))
        {
            // For example, another script sets doChangeHP to 0. Only the bar with number 0 tweens,
            // and it then resets the field, so one request animates one bar.
            if (doChangeHP == number)
            {
                GetComponent<Slider>().DOValue(BattleParty[number].HP, 0.5f);
                doChangeHP = 4;
            }
        }
        else if (type.Equals("MP"))
        {
            if (doChangeMP == number)
            {
                GetComponent<Slider>().DOValue(BattleParty[number].MP, 0.5f);
                doChangeMP = 4;
            }

        }
        else if (type.Equals("NP"))
        {
            // NP bars have no request flag and restart the tween toward curNP every frame.
            GetComponent<Slider>().DOValue(GlobalControl.Instance.curNP, 0.5f);
        }
    }
    private void SaveData()
    {
        BattleParty = GlobalControl.Instance.BattleParty;
    }

    private void LoadData()
    {
        Reconstruct();
    }

    private void Reconstruct()
    {
        BattleParty[0] = GlobalControl.Instance.Cor;
    }
}
