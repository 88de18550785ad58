/*
 * Carries battles past the first turn: enemy turns, the boss's mode cycle and weapon sprite, the
 * Nexus gauge and the shift into and out of the Nexus, and the three ends of a battle. Fights are
 * ended by setting HP to 1 before a single Attack, and later areas are reached through FirstTurn's
 * area argument or by marking TriggerValue entries won.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D.Animation;
using UnityEngine.UI;
using Xunit;

public class NexusAndEndTests : GameTest
{
    static int Count(string text, string part)
    {
        // Split yields one more piece than there are matches: "a, b, c" split on ", " gives three
        // pieces, so the count is two.
        return text.Split(part).Length - 1;
    }

    /// <summary>
    /// Wins area 0 with one blow and waits until the field is back.
    /// </summary>
    static void WinFirstBattle()
    {
        FirstTurn().Dummy.HP = 1;
        Play("W", "Return", "wait 120");
    }

    [Fact]
    public void EnemiesTakeTheirTurnsAndTheBossCyclesItsModesWithItsWeaponShowingThem()
    {
        BattleLogic logic = FirstTurn();
        Play("W", "Return", "wait 60");
        Assert.Contains("Enemy Attacks!", output.ToString());
        Assert.InRange(logic.Cor.HP, 22, 24);
        logic.Dummy.HP = 1;
        // Marks area 1 won so that, after winning area 0, walking on leads into the boss battle.
        GlobalControl.Instance.TriggerValue[1] = true;
        Play("wait 100", "W", "Return", "wait 120", "RightArrow 225", "wait 110", "Return");
        logic = BattleLogic.Logic;
        Assert.Equal("BossTheme", GlobalControl.Instance.BKGmusic.clip.name);
        Assert.Same(logic.Boss, logic.EnemyParty[0]);
        SpriteResolver weapon = logic.Boss.Sprite.GetComponentInChildren<SpriteResolver>();
        Assert.Equal("Gray", weapon.GetCategory());
        int hp = logic.Cor.HP;
        Play("W", "Return", "wait 60");
        // The boss spends its first turn changing to Yellow with Def 99 and Res 1, so Cor's HP is
        // unchanged.
        Assert.Equal(("Yellow", 99, 1), (logic.Boss.Mode, logic.Boss.Def, logic.Boss.Res));
        Assert.Equal(logic.Boss.HP + " / 50", Find<EnemyHPget>().GetComponent<Text>().text);
        Assert.Equal(hp, logic.Cor.HP);
        Play("wait 100", "W", "Return", "wait 80");
        Assert.Equal("Jaune", logic.Boss.EnemyCommand.Name);
        Assert.True(logic.Cor.HP < hp);
        // 400 is maxNP, so the gauge is full and LeftShift can shift; the weapon's category then
        // shows the Yellow mode instead of Gray.
        logic.curNP = 400;
        Play("wait 1", "LeftShift", "wait 1");
        Assert.Equal("Yellow", weapon.GetCategory());
        AssertNoException();
    }

    [Fact]
    public void TheBossChangesModeOnOddTurnsAndCastsByItsModeOnEvenOnes()
    {
        Combatant boss = new Combatant("Boss") { Anim = new GameObject("Boss").AddComponent<Animator>() };
        // Odd turns change mode, cycling Yellow, Red and Green with Def and Res of 99/1, 1/99 and
        // 99/99; even turns cast Jaune in Yellow and Red, and Repos in Green.
        string[] expected = { "Change Mode Yellow 99 1", "Jaune Yellow", "Change Mode Red 1 99", "Jaune Red", "Change Mode Green 99 99", "Repos Green" };
        foreach (string turn in expected)
        {
            boss.AI(new Character[3], null, null);
            if (boss.EnemyCommand.Name == "Change Mode")
            {
                boss.EnemyCommand.Call(boss);
                Assert.Equal(turn, boss.EnemyCommand.Name + " " + boss.Mode + " " + boss.Def + " " + boss.Res);
            }
            else
            {
                Assert.Equal(turn, boss.EnemyCommand.Name + " " + boss.Mode);
            }
            Assert.Equal("CastsMagic", boss.AnimState);
        }
    }

    [Fact]
    public void CastsFillTheGaugeAndAFullGaugeShiftsTheBattleIntoTheNexusAndBack()
    {
        BattleLogic logic = FirstTurn(1);
        logic.Dummy.MaxHP = logic.Dummy.HP = 100;
        Play("W", "Return");
        // An Attack adds 100 to the gauge and each Jaune adds 200; the second Jaune would reach
        // 500, and the gauge stops at maxNP 400.
        Assert.Equal(100, logic.curNP);
        Play("wait 200", "S", "Return");
        Assert.Equal(300, logic.curNP);
        Play("wait 200", "S", "Return", "wait 60");
        Assert.Equal(400, GlobalControl.Instance.curNP);
        Assert.Equal(400f, logic.NexusGauge.GetComponent<Slider>().value, 1f);
        Assert.True(logic.NexusGauge.GetComponentInChildren<ToggleDisplay>().GetComponent<Image>().enabled);
        Play("wait 100", "LeftShift");
        float view = logic.AltCamera.transform.position.x;
        Play("wait 9");
        Assert.True(logic.inNexus);
        // Nine steps after the shift the battle is in the Nexus, with the gauge spent and the
        // panel mirrored through a negative x scale.
        Assert.Equal(0, logic.curNP);
        Assert.True(logic.Mask.activeSelf);
        Assert.True(Find<TweenLogic>().transform.localScale.x < 0);
        Play("wait 100");
        // The mask rests 160/9, about 17.78 units, right of where the alternate camera stood; that
        // camera is now the battle camera, with Cor left of the Dummy.
        Assert.Equal(view + 160f / 9, logic.Mask.transform.position.x, 0.01f);
        Assert.InRange(Find<TweenLogic>().transform.position.x, 0, 1920);
        Assert.False(logic.Mask.activeSelf);
        Assert.Same(logic.AltCamera, logic.BattleCamera);
        Assert.False(logic.BattleCamObj.enabled);
        Assert.True(logic.Cor.Sprite.transform.position.x < logic.Dummy.Sprite.transform.position.x);
        Assert.True(logic.Cor.Sprite.GetComponent<SpriteRenderer>().flipX);
        logic.Cor.Kis = 100;
        Play("W", "Return", "wait 30");
        Assert.Equal(400, logic.curNP);
        Play("wait 100");
        view = logic.BattleCamera.transform.position.x;
        Play("LeftShift");
        // Shifting back starts the mask between 17 and 160/9 units right of the current view.
        Assert.InRange(logic.Mask.transform.position.x, view + 17, view + 160f / 9);
        Play("wait 110");
        Assert.False(logic.inNexus);
        Assert.Same(logic.BattleCamObj, logic.BattleCamera);
        Assert.True(logic.BattleCamObj.enabled);
        Assert.True(logic.Cor.Sprite.transform.position.x > logic.Dummy.Sprite.transform.position.x);
        AssertNoException();
    }

    [Fact]
    public void WinningFadesBackToTheFieldWhereTheBattleBegan()
    {
        BattleLogic logic = FirstTurn();
        logic.Dummy.HP = 1;
        Play("W", "Return", "wait 30");
        Assert.Contains("You Win!", output.ToString());
        Play("wait 70");
        Assert.Equal(1f, logic.FadingPanel.color.a);
        Play("wait 10");
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        Assert.Equal("MainTheme", GlobalControl.Instance.BKGmusic.clip.name);
        // 13.08 is 109 steps of 0.12 from x 0, which matches the 109 RightArrow steps after which
        // BattleTests finds the battle loaded.
        Assert.Equal(13.08f, Find<CameraMove>().player.transform.position.x, 0.01f);
        AssertNoException();
    }

    [Fact]
    public void AfterAWonBattleItsAreaStaysQuietAndTheNextStartsOneBattle()
    {
        WinFirstBattle();
        // Walking back and forth in the won area loads no battle; 105 more steps right start the
        // next one, and the console shows two battle starts in all.
        Play("LeftArrow 20", "RightArrow 20", "wait 5");
        Assert.Equal(1, SceneManager.sceneCount);
        Play("RightArrow 105");
        Assert.Equal(2, SceneManager.sceneCount);
        Assert.Equal(2, Count(output.ToString(), "Total Units in Battle"));
        AssertNoException();
    }

    [Fact]
    public void LosingEndsInGameOverWhereQQuits()
    {
        FirstTurn().Cor.HP = 1;
        Play("W", "Return", "wait 150");
        Assert.Contains("You Lose...", output.ToString());
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
        Play("Q");
        Assert.True(Application.quitRequested);
        AssertNoException();
    }

    [Fact]
    public void WinningTheBossEndsInDemoEndWhereQQuits()
    {
        // Area 2 holds the boss; one Attack on 1 HP wins it.
        FirstTurn(2).Boss.HP = 1;
        Play("W", "Return", "wait 120");
        Assert.Equal("DemoEnd", SceneManager.GetActiveScene().name);
        Play("Q");
        Assert.True(Application.quitRequested);
        AssertNoException();
    }
}
