using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh through the player program for each test, with repeatable rolls and the
/// console caught.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        GlobalControl.Instance = null;
        BattleLogic.GUIcurrent = null;
        UnityEngine.Random.InitState(7);
        Program.Boot();
    }

    protected static void Play(params string[] steps)
    {
        foreach (string step in steps)
        {
            Program.Step(step);
        }
    }

    /// <summary>
    /// Walks from the title into a battle area (0 unless the ones before are marked won) and
    /// waits for Cor's first turn, the tutorial dismissed.
    /// </summary>
    protected static BattleLogic FirstTurn(int area = 0)
    {
        for (int i = 0; i < area; i++)
        {
            GlobalControl.Instance.TriggerValue[i] = true;
        }
        Play("Return", "wait 60", "RightArrow " + new[] { 120, 220, 335 }[area], "wait 110", "Return");
        return BattleLogic.Logic;
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    protected void AssertNoException()
    {
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
