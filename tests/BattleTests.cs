/*
 * Drives the game through Program steps from the title into the first battle area and checks what
 * follows: the battle scene loading beside the field, the wait before Cor's first turn, the
 * command menu with targeting and cancelling, and how hits and heals move HP, MP, labels and bars.
 * The assertions read shared statics such as BattleLogic.GUIcurrent, BattleLogic.Logic,
 * GlobalControl.Instance and SceneManager, along with the captured console output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BattleTests : GameTest
{
    /// <summary>
    /// Returns the text of the first Text object whose GameObject name matches, in
    /// FindObjectsOfType order, or null if none does.
    /// </summary>
    static string Label(string name)
    {
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            if (text.name == name)
            {
                return text.text;
            }
        }
        return null;
    }

    [Fact]
    public void BattleAreaLoadsTheBattleBesideTheFieldThenTheFightersEnter()
    {
        Play("Return", "wait 60", "RightArrow 115");
        GameObject cor = Find<PlayerController>().gameObject;
        Assert.Equal(0, PlayerController.speed);
        Assert.Equal(0f, cor.GetComponent<Rigidbody2D>().velocity.x);
        // The field stays at index 0 and the battle scene is appended at index 1, because an
        // additive load adds to the end of the loaded list.
        Assert.Equal(new[] { "SampleScene", "BattleSystem" }, new[] { SceneManager.GetSceneAt(0).name, SceneManager.GetSceneAt(1).name });
        Assert.True(Find<FieldTransitionMove>().gameObject.activeSelf);
        Assert.Equal("BattleTheme", GlobalControl.Instance.BKGmusic.clip.name);
        Assert.Contains("2: Total Units in Battle", output.ToString());
        Play("wait 70");
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.True(GlobalControl.Instance.Cor.Sprite.activeSelf);
        Assert.True(GlobalControl.Instance.Dummy.Sprite.activeSelf);
        Assert.False(GlobalControl.Instance.Boss.Sprite.activeSelf);
        AssertNoException();
    }

    [Fact]
    public void CorActsFirstAfterHisTicksWithTheMenuAndThePanelRaised()
    {
        Play("Return", "wait 60", "RightArrow 109");
        Assert.Equal(2, SceneManager.sceneCount);
        int frames = 0;
        // GameTest resets GUIcurrent to null before booting, so the loop counts single steps until
        // the menu for Cor's turn appears; it would not end if that never happened.
        while (BattleLogic.GUIcurrent == null)
        {
            Play("wait 1");
            frames++;
        }
        Assert.InRange(frames, 95, 99);
        Play("wait 1");
        BattleLogic logic = BattleLogic.Logic;
        Assert.Equal(logic.Cor.Sprite.transform.position.x + 1.5f, logic.CommandCanvas.transform.position.x);
        Assert.True(logic.TutorialBox.activeSelf);
        Assert.StartsWith("Basics of Battle", logic.TutorialBox.GetComponentInChildren<Text>().text);
        Play("wait 30");
        Assert.True(logic.TutorialBox.activeSelf);
        Transform panel = Find<TweenLogic>().transform;
        // 150 is the raised height of the status panel while the menu is up; after the attack
        // plays out it is back at 50.
        Assert.Equal(150f, panel.position.y);
        Play("Return");
        Assert.False(logic.TutorialBox.activeSelf);
        Text state = logic.Cor.Sprite.GetComponentInChildren<AnimationStateDisplayer>().GetComponent<Text>();
        Assert.Equal("Idle", state.text);
        Play("W", "Return", "wait 10");
        Assert.Equal("Attacks", state.text);
        Play("wait 30");
        Assert.Equal("Idle", state.text);
        Play("wait 30");
        Assert.Equal(50f, panel.position.y);
        AssertNoException();
    }

    [Fact]
    public void AFasterEnemyTakesTheFirstTurn()
    {
        // Set before the walk, so the Dummy already has Spd 5 when the battle orders the turns; 96
        // steps in, the enemy has acted and no menu is open.
        GlobalControl.Instance.Dummy.Spd = 5;
        Play("Return", "wait 60", "RightArrow 109", "wait 96");
        Assert.Contains("Enemy Attacks!", output.ToString());
        Assert.Null(BattleLogic.GUIcurrent);
    }

    [Fact]
    public void CommandsPickTargetsCancelAndShowTheirNamesCostsAndAlternates()
    {
        BattleLogic logic = FirstTurn();
        Transform menu = logic.CommandCanvas.transform;
        // Each menu row holds the command name at child 1 and its MP cost at child 2, blank for
        // Attack; the fourth row is hidden.
        Assert.Equal(new[] { "Attack", "Repos", "Jaune" }, new[] { menu.GetChild(0).GetChild(1).GetComponent<Text>().text, menu.GetChild(1).GetChild(1).GetComponent<Text>().text, menu.GetChild(2).GetChild(1).GetComponent<Text>().text });
        Assert.Equal(new[] { "", "2", "2" }, new[] { menu.GetChild(0).GetChild(2).GetComponent<Text>().text, menu.GetChild(1).GetChild(2).GetComponent<Text>().text, menu.GetChild(2).GetChild(2).GetComponent<Text>().text });
        Assert.Equal("MP", menu.GetChild(1).GetChild(3).GetComponent<Text>().text);
        Assert.False(menu.GetChild(3).gameObject.activeSelf);
        // Holding LeftControl swaps the first row to Guard and hides the other two; one step
        // without it restores the normal rows.
        Play("LeftControl 2");
        Assert.Equal("Guard", menu.GetChild(0).GetChild(1).GetComponent<Text>().text);
        Assert.False(menu.GetChild(1).gameObject.activeSelf);
        Assert.False(menu.GetChild(2).gameObject.activeSelf);
        Play("wait 1");
        Assert.Equal("Attack", menu.GetChild(0).GetChild(1).GetComponent<Text>().text);
        Assert.True(menu.GetChild(1).gameObject.activeSelf);
        Play("LeftAlt");
        Assert.Equal("Alt W - Guard", Find<TestCommandList>().GetComponent<Text>().text);

        // A picks Repos, which first aims at Cor with the camera on his sprite; RightArrow moves
        // the aim and camera to the Dummy.
        Play("wait 1", "A", "wait 1");
        Assert.Equal("Repos", logic.player.SelectedCmd.Name);
        Assert.Equal("100%", logic.Radial.GetComponentInChildren<Text>().text);
        Assert.Equal(logic.Cor.Sprite.transform.position.x, logic.BattleCamera.transform.position.x);
        Play("RightArrow");
        Assert.Equal(logic.Dummy.Sprite.transform.position.x, logic.BattleCamera.transform.position.x);
        Play("Backspace", "wait 1");
        Assert.True(logic.Radial == null);
        Assert.True(logic.CommandCanvas.activeInHierarchy);
        // One MP is below Jaune's cost of 2, so choosing it only shows the warning and leaves the
        // menu open.
        logic.Cor.MP = 1;
        Play("S", "wait 1");
        Assert.Equal("Not Enough MP!", logic.CastedCmdDisplay.GetComponentInChildren<Text>().text);
        Assert.True(logic.CommandCanvas.activeInHierarchy);
        Play("Backspace", "wait 1");
        Assert.Single(Object.FindObjectsOfType<DisplayToggle>());
    }

    [Fact]
    public void HitsAndHealsChangeHPAndMPWithTheirLabelsAndBars()
    {
        BattleLogic logic = FirstTurn();
        // One Attack on the Dummy (20 HP) leaves 13 or 14, so the damage label shows 6 or 7.
        Play("W", "Return", "wait 30");
        Assert.InRange(logic.Dummy.HP, 13, 14);
        Assert.Equal(logic.Dummy.HP + " / 20", Label("Enemy HP"));
        Assert.Equal((20 - logic.Dummy.HP).ToString(), Label("DmgNumber"));
        Play("wait 200");
        logic.Cor.HP = 10;
        logic.Dummy.TC = 1000;
        // Repos from 10 HP ends at 25, the HP Cor starts with on the title, and costs 2 of his 20
        // MP; the panel's children 2 and 3 are the HP and MP sliders.
        Play("A", "Return", "wait 60");
        Assert.Equal(25, logic.Cor.HP);
        Assert.Equal(18, logic.Cor.MP);
        Assert.Equal(25f, Find<TweenLogic>().transform.GetChild(2).GetComponent<Slider>().value);
        Assert.Equal(18f, Find<TweenLogic>().transform.GetChild(3).GetComponent<Slider>().value);
        Assert.Equal("25", Label("HP"));
        Assert.Equal("HighHP", Find<HPbarTypeHandler>().GetComponent<Image>().sprite.name);
        logic.Cor.HP = 6;
        Play("wait 1");
        Assert.Equal("LowHP", Find<HPbarTypeHandler>().GetComponent<Image>().sprite.name);
        int dummyHP = logic.Dummy.HP;
        Play("wait 100", "S", "Return", "wait 40");
        Assert.Equal(16, logic.Cor.MP);
        Assert.True(logic.Dummy.HP < dummyHP);
        AssertNoException();
    }
}
