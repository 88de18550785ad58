/*
 * Takes the Attack, Repos and Jaune commands from Cor's W, A and S slots after walking into the
 * first battle area. It then calls them directly on hand-built Combatants to check the damage
 * rules: misses, defence and guard, critical hits, magic cost and weakness, the Nexus, and the
 * sign of a heal.
 */
using Xunit;

/// <summary>
/// The rules behind hits and heals, run inside a battle so BattleLogic.Logic is the real one.
/// </summary>
public class CommandRuleTests : GameTest
{
    readonly Command attack, jaune, repos;

    public CommandRuleTests()
    {
        Play("Return", "wait 60", "RightArrow 110");
        attack = GlobalControl.Instance.Cor.Wcmd;
        repos = GlobalControl.Instance.Cor.Acmd;
        jaune = GlobalControl.Instance.Cor.Scmd;
    }

    /// <summary>
    /// Str and Mag 10 against Def and Res 2 give 8.1 to 9.1 before critical hits; Kis 0 against
    /// 100 crits only on a roll of 0, Kis 100 against 0 always.
    /// </summary>
    static (Combatant, Combatant) Fighters(bool crit = false)
    {
        Combatant executor = new Combatant { Name = "Cor", Str = 10, Mag = 10, Kis = crit ? 100 : 0 };
        Combatant target = new Combatant { Name = "Dummy", Def = 2, Res = 2, Kis = crit ? 0 : 100 };
        return (executor, target);
    }

    [Fact]
    public void AReflexGapOverAHundredAlwaysMissesAndSpendsNoMP()
    {
        var (executor, target) = Fighters();
        // A miss costs nothing: both calls give 0, and the executor's MP stays at its 100.
        target.Rfl = 101;
        Assert.Equal(0, attack.Call(executor, target));
        Assert.Equal(0, jaune.Call(executor, target));
        Assert.Equal(100, executor.MP);
        target.Rfl = 0;
        Assert.InRange(attack.Call(executor, target), 8, 9);
    }

    [Fact]
    public void PhysicalDamageFollowsStrengthLessDefenceHalvedByGuardAndNeverNegative()
    {
        var (executor, target) = Fighters();
        Assert.InRange(attack.Call(executor, target), 8, 9);
        target.GuardOn = true;
        Assert.InRange(attack.Call(executor, target), 4, 5);
        target.GuardOn = false;
        target.Def = 7;
        // Def 7 gives exactly 3, and Def 20, above Str 10, gives 0 rather than a negative number.
        Assert.Equal(3, attack.Call(executor, target));
        target.Def = 20;
        Assert.Equal(0, attack.Call(executor, target));
    }

    [Fact]
    public void ACriticalHitDoublesDamageAndMarksTheTarget()
    {
        var (executor, target) = Fighters(crit: true);
        // Doubling the 8 to 9 gives 16 to 18; Jaune doubles the same way.
        Assert.InRange(attack.Call(executor, target), 16, 18);
        Assert.True(target.ReceivedCrit);
        Assert.InRange(jaune.Call(executor, target), 16, 18);
    }

    [Fact]
    public void MagicSpendsMPOnAHitDealsAtLeastOneAndAWeaknessRoundingToZeroBlocksIt()
    {
        var (executor, target) = Fighters();
        Assert.InRange(jaune.Call(executor, target), 8, 9);
        Assert.Equal(98, executor.MP);
        target.Res = 10;
        // Res 10 matches Mag 10, yet the hit still deals at least 1.
        Assert.Equal(1, jaune.Call(executor, target));
        target.Res = 2;
        target.Electric = 0.4f;
        Assert.Equal(0, jaune.Call(executor, target));
        // A hit blocked by Electric 0.4 still spends MP: 98 after the first cast, 96 after the Res
        // 10 one and 94 here.
        Assert.Equal(94, executor.MP);
        target.Electric = 0.6f;
        Assert.InRange(jaune.Call(executor, target), 5, 6);
    }

    [Fact]
    public void TheNexusHalvesPhysicalAndDoublesMagicDamage()
    {
        var (executor, target) = Fighters();
        // Sets the flag on the live BattleLogic; each test boots afresh, so the flag is not reset
        // here.
        BattleLogic.Logic.inNexus = true;
        Assert.InRange(attack.Call(executor, target), 4, 5);
        Assert.InRange(jaune.Call(executor, target), 16, 18);
        target.Res = 10;
        // The magic minimum of 1 is doubled to 2 in the Nexus.
        Assert.Equal(2, jaune.Call(executor, target));
    }

    [Fact]
    public void AHealComesBackNegativeExceptOnTheBossInGreenMode()
    {
        var (executor, target) = Fighters();
        // A heal returns a negative amount and spends 2 MP; a new Boss combatant in its starting
        // mode gets a positive value instead, until its Mode is set to Yellow.
        Assert.InRange(repos.Call(executor, target), -23, -20);
        Assert.Equal(98, executor.MP);
        Combatant boss = new Combatant("Boss");
        Assert.InRange(repos.Call(executor, boss), 20, 23);
        boss.Mode = "Yellow";
        Assert.InRange(repos.Call(executor, boss), -23, -20);
    }

    [Fact]
    public void HitStatePrefersGuardThenCriticalThenPlain()
    {
        // Borrows the real Dummy's Animator; SetState is run after each flag change to recompute
        // HitState.
        Combatant target = new Combatant("Dummy") { Anim = GlobalControl.Instance.Dummy.Anim, GuardOn = true, ReceivedCrit = true };
        target.SetState();
        Assert.Equal("BecomesHitOnGuard", target.HitState);
        target.GuardOn = false;
        target.SetState();
        Assert.Equal("BecomesHitCritical", target.HitState);
        target.ReceivedCrit = false;
        target.SetState();
        Assert.Equal("BecomesHit", target.HitState);
    }
}
