/*
 * Models one battle action and turns it into a signed HP amount or a mode change. Constructors fix
 * the target type, tier, MP cost, element and heal flag. The two-argument Call routes type-1
 * commands to HealTarget or SingleTarget. Damage is a hit roll, an element weakness lookup, a
 * level-and-stat formula scaled by tier and a random factor, then crit and guard multipliers.
 * Battle-wide state is shared through BattleLogic.Logic (NP and the nexus flag) and the static
 * HP/MP refresh fields on BarMover and GUIvalueDisplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Command
{ 
    //TargetType:1 = single target
    //2 = requires self only
    //3 = random only 
    // happens simultaneously on separate targets
    //4 = multi target
    //5 = row attack(any + 3/6)
    //NOTE: can't check for state because the command is created on list creation and doesn't have all the nodes yet.

    private string name; //ask combatant to begin turn and tell them which back end command
    private Text ValDisplay;
    public int TargetType;
    public bool canSelectTarget;
    public int MPcost;
    private int Tier;
    public bool isHeal;
    public string element;
    public ParticleSystem ReposSysRef, JauneSysRef;

    /// <summary>
    /// Only types 1 and 2 let the player pick a target. This form is free and tier 1. Its element
    /// is "Physical" unless the name is "Guard", which gets an empty element.
    /// </summary>
    public Command(string nm, int type) //1 or 2 only
    {
        name = nm;
        TargetType = type;
        if (TargetType == 1 || TargetType == 2)
        {
            canSelectTarget = true;
        }
        else { canSelectTarget = false; }
        MPcost = 0;
        Tier = 1;
        isHeal = false;
        element = "Physical"; //exceptions: Elements, Guard  = "", Heal = "Healing"
        if (name.Equals("Guard")) { element = ""; }
    }

    /// <summary>
    /// MP cost is twice the tier, so tier 3 costs 6. The element is always "Healing", while isHeal
    /// comes from the caller.
    /// </summary>
    public Command(string nm, int type, int tier, bool heal) //healing ability
    {
        name = nm;
        TargetType = type;
        if (TargetType == 1 || TargetType == 2)
        {
            canSelectTarget = true;
        }
        else { canSelectTarget = false; }
        MPcost = tier * 2;
        Tier = tier;
        isHeal = heal;
        element = "Healing";
    }
    /// <summary>
    /// elem must match one of the case strings in SingleTarget to read a target resistance; any
    /// other string gets weakness 1 there.
    /// </summary>
    public Command(string nm, int type, string elem, int tier) //elemental ability
    {
        name = nm;
        TargetType = type;
        if (TargetType == 1 || TargetType == 2)
        {
            canSelectTarget = true;
        }
        else { canSelectTarget = false; }
        MPcost = tier * 2;
        Tier = tier;
        isHeal = false;
        element = elem;
    }

    /// <summary>
    /// Returns a signed amount for the target: damage is positive and a heal is usually negative.
    /// Any TargetType other than 1 returns 0 without any calculation.
    /// </summary>
    public int Call(Combatant Executor, Combatant target)
    {
        if (TargetType == 1)
        {
            if (isHeal) { return HealTarget(Executor, target, Tier); }
            else { return SingleTarget(Executor, target); }
        }
        return 0;
    }

    /// <summary>
    /// Cycles the mode Green to Yellow to Red and back to Green. Any other mode string is left
    /// unchanged.
    /// </summary>
    public void Call(Combatant self) //only for guard execution
    {
        if (self.Mode.Equals("Green"))
        {
            self.Mode = "Yellow";
        }
        else if (self.Mode.Equals("Yellow"))
        {
            self.Mode = "Red";
        }
        else if (self.Mode.Equals("Red"))
        {
            self.Mode = "Green";
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the roll is 0 to 99. With target Rfl 30
    /// and attacker Rfl 10, chance is 80 and 81 of the 100 rolls hit. Equal Rfl gives 100, so every
    /// roll hits.
    /// </summary>
    private bool HitChance(Combatant main, Combatant tgt)
    {
        float chance = 100 - (tgt.Rfl - main.Rfl);
        if (Random.Range(0, 100) <= chance)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Kis 20 against a target's 10 gives a chance of 1 + 2 + 10 = 13. A crit doubles the result,
    /// marks the target and refills NP to its maximum. A miss clears the target's flag.
    /// </summary>
    private float Crit(Combatant Ex, Combatant tgt)
    {
        float mult = 1;
        float chance =  1 + (Ex.Kis / 10) + (Ex.Kis - tgt.Kis);
        if(chance <= 0) { chance = 0; }
        if (Random.Range(0, 100) <= chance)
        {
            mult = 2;
            tgt.ReceivedCrit = true;
            BattleLogic.Logic.curNP = BattleLogic.Logic.maxNP;
            return mult;
        }
        tgt.ReceivedCrit = false;
        return mult;
    }
      
    private int SingleTarget(Combatant Executor, Combatant target)
    {
        float dReturn, weakness; //signed or unsigned Damage value
        int pAttackA = Executor.Str;
        int pDefenseA = Executor.Def;
        int mAttackA = Executor.Mag;
        int mDefenseA = Executor.Res;

        int pAttackT = target.Str;
        int pDefenseT = target.Def;
        int mAttackT = target.Mag;
        int mDefenseT = target.Res;


        // The target's per-element field scales the damage. An empty or unknown element falls to
        // 1.
        switch (element)
        {
            case "Physical": { weakness = target.Physical; break; }
            case "Fire": { weakness = target.Fire; break; }
            case "Electric": { weakness = target.Electric; break; }
            case "Water": { weakness = target.Water; break; }
            case "Air": { weakness = target.Air; break; }
            case "Ground": { weakness = target.Ground; break; }
            case "Shade": { weakness = target.Shade; break; }
            default: { weakness = 1; break; }
        }

        //MISS CALC
        if (HitChance(Executor, target))
        {
            //PHYSICAL CALC
            if (element.Equals("Physical"))
            {
                // With Lvl 10, Str 50, target Def 20 and tier 1: 10/1000·2500 = 25, plus 30 gives
                // 55, then times 1 to 1.125. Only pdmg feeds the final value.
                float pdmg = ((((float)Executor.Lvl / 1000) * Mathf.Pow(pAttackA, 2) + (pAttackA - pDefenseT)) * Tier) * (Random.Range(1f, 1.125f));
                dReturn = pdmg - ((pDefenseT + target.Lvl) * Random.Range(1f, 1.125f));
                dReturn = ((pdmg) * Crit(Executor, target) * target.GuardMult()) * weakness;


                // The physical path halves damage in the nexus, clamps negatives to 0 and spends
                // no MP.
                if (BattleLogic.Logic.inNexus) { dReturn /= 2f; }
                if (dReturn <= 0) { dReturn = 0; }
                return Mathf.RoundToInt(dReturn);
            }

            //MAGICAL DAMAGE
            float mdmg = ((((float)Executor.Lvl / 1000) * Mathf.Pow(mAttackA, 2) + (mAttackA - mDefenseT)) * Tier) * (Random.Range(1f, 1.125f));
            dReturn = mdmg - ((mDefenseT + target.Lvl) * Random.Range(1f, 1.125f));
            dReturn = ((mdmg) * Crit(Executor, target) * target.GuardMult()) * weakness;

            // Damage is zero when it is non-positive or the weakness rounds to 0; otherwise it is
            // at least 1.
            if (dReturn <= 0 || Mathf.RoundToInt(weakness) == 0) { dReturn = 0; }
            else if(dReturn <= 1) { dReturn = 1; }

            // MP is charged only after a magical hit, and the nexus doubles magical damage.
            Executor.MPchange(MPcost);
            if (BattleLogic.Logic.inNexus) { dReturn *= 2f; }
            return Mathf.RoundToInt(dReturn);
        }

        // A miss deals 0 and charges no MP.
        dReturn = 0;
        return Mathf.RoundToInt(dReturn);
    }

    private int HealTarget(Combatant Executor, Combatant target, int tier)
    {
        float dReturn;
        int cost = tier * 2;
        int medx = Executor.Mag;
        // With Lvl 10, Mag 40 and tier 1: 16 + 40 + 10 = 66 before the random factor. A crit roll
        // here can also double the heal and refill NP.
        dReturn = ((((float)Executor.Lvl / 1000) * Mathf.Pow(medx, 2) + (medx) + 10) * tier) * (Random.Range(1f, 1.125f)) * Crit(Executor, target);
        Executor.MPchange(cost);
        if (BattleLogic.Logic.inNexus) { dReturn *= 2f; }
        // Points every HP/MP display refresh at BattleLogic.curSelected.
        BarMover.doChangeHP = BattleLogic.curSelected;
        BarMover.doChangeMP = BattleLogic.curSelected;
        GUIvalueDisplay.doChangeHP = BattleLogic.curSelected;
        GUIvalueDisplay.doChangeMP = BattleLogic.curSelected;
        // A target named "Boss" in Green mode gets the amount as positive, that is, as damage.
        if (target.Mode.Equals("Green") && target.Name.Equals("Boss")) { return Mathf.RoundToInt(dReturn); }
        return Mathf.RoundToInt(-dReturn);
    }

    /// <summary>
    /// Sets the target's own hit state and guard flag.
    /// </summary>
    private void GuardCommand(Combatant self)
    {
        self.HitState = "BecomesHitOnGuard";
        self.GuardOn = true;
    }

    /// <summary>
    /// "Repos" and "Jaune" enable the Animator on the target's matching particle system, emit one
    /// particle and keep the reference. Any other name does nothing.
    /// </summary>
    public void SetUp(string name, Combatant Target)
    {
        switch (name)
        {
            case "Repos":
                {
                    {
                        ReposSysRef = Target.ReposSys;
                        ReposSysRef.GetComponent<Animator>().enabled = true;
                        ReposSysRef.Emit(1);
                        break;
                    }
                } //looks up command and performs appropriate function
            case "Jaune":
                {
                    {
                        JauneSysRef = Target.JauneSys;
                        JauneSysRef.GetComponent<Animator>().enabled = true;
                        JauneSysRef.Emit(1);
                        break;
                    }
                } //looks up command and performs appropriate function
        }
    }
    public string Name
    {
        get { return name; }
    }
}
