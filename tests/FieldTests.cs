/*
 * Checks the title and the field from a fresh boot: the data GlobalControl holds on the title, the
 * switch to SampleScene, running and the camera, shifting into the Nexus, the hint messages, and
 * quitting with Q.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FieldTests : GameTest
{
    [Fact]
    public void TitleFillsGlobalControlAndReturnLoadsTheField()
    {
        GlobalControl global = GlobalControl.Instance;
        Assert.Equal("Initialization", SceneManager.GetActiveScene().name);
        Assert.Equal("MainTheme", global.BKGmusic.clip.name);
        Assert.True(global.BKGmusic.isPlaying);
        Character cor = global.Cor;
        Assert.Equal((25, 20), (cor.HP, cor.MP));
        Assert.Equal(new[] { "Attack", "Repos", "Jaune", "Guard" }, new[] { cor.Wcmd.Name, cor.Acmd.Name, cor.Scmd.Name, cor.AltW.Name });
        Assert.Equal((20, 50, 400), (global.Dummy.HP, global.Boss.HP, global.maxNP));

        Play("Return", "wait 45");
        // The scene is still the title 45 steps after Return and is the field by 60.
        Assert.Equal("Initialization", SceneManager.GetActiveScene().name);
        Play("wait 15");
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        // The same GlobalControl instance outlives the scene load.
        Assert.Same(global, GlobalControl.Instance);
        Assert.Equal(Vector3.zero, Find<PlayerController>().transform.position);
        // Loads the title again directly and checks that AbilityHash.Abilities still has 6 entries
        // afterwards.
        SceneManager.LoadScene("Initialization");
        Assert.Equal(6, AbilityHash.Abilities.Count);
        AssertNoException();
    }

    [Fact]
    public void ArrowsRunCorAndTheCameraFollowsWithinTheMap()
    {
        Play("Return", "wait 100");
        Camera cam = Find<CameraMove>().GetComponent<Camera>();
        Assert.Equal(4.89f, cam.transform.position.x, 0.05f);
        Transform cor = Find<PlayerController>().transform;
        Play("RightArrow 50");
        // Cor starts at x 0, so 50 steps to 6 is 0.12 a step; 10 steps back give 6 - 1.2 = 4.8,
        // with the sprite flipped to face left.
        Assert.Equal(6f, cor.position.x, 0.001f);
        Assert.False(cor.GetComponent<SpriteRenderer>().flipX);
        Play("LeftArrow 10");
        Assert.Equal(4.8f, cor.position.x, 0.001f);
        Assert.True(cor.GetComponent<SpriteRenderer>().flipX);
        Play("RightArrow 50", "wait 100");
        // After waiting, the camera has caught up with Cor.
        Assert.Equal(cor.position.x, cam.transform.position.x, 0.05f);
        AssertNoException();
    }

    [Fact]
    public void ShiftMovesCorIntoTheNexusAndBack()
    {
        Play("Return", "wait 60", "LeftShift");
        PlayerController player = Find<PlayerController>();
        // Shifting drops Cor from y 0 to -2 upside down with gravity reversed, and a second shift
        // undoes all of it.
        Assert.Equal(-2f, player.transform.position.y);
        Assert.True(player.GetComponent<SpriteRenderer>().flipY);
        Assert.Equal(-1f, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(GlobalControl.Instance.inNexus);
        Play("wait 1");
        // One step later the ShiftMask sits 5 units above Cor.
        Assert.Equal(player.transform.position.y, Find<ShiftMask>().transform.position.y - 5, 0.001f);
        Play("LeftShift");
        Assert.Equal(0f, player.transform.position.y);
        Assert.False(player.GetComponent<SpriteRenderer>().flipY);
        Assert.Equal(1f, player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(GlobalControl.Instance.inNexus);
    }

    [Fact]
    public void HintAreaRaisesItsMessageThenLowersAndFadesIt()
    {
        Play("Return", "wait 60", "RightArrow 15");
        Image box = Find<DialogueCollision>().Box;
        Assert.Equal("", box.GetComponentInChildren<Text>().text);
        Play("RightArrow 15", "wait 30");
        Assert.StartsWith("Welcome to The Nexus", box.GetComponentInChildren<Text>().text);
        // The box rises to y 270, fully opaque, and 250 steps later sits at -1, fully transparent;
        // a further 45 steps right reach the next hint.
        Assert.Equal(270f, box.transform.position.y);
        Assert.Equal(1f, box.color.a);
        Play("wait 250");
        Assert.Equal(-1f, box.transform.position.y);
        Assert.Equal(0f, box.color.a);
        Play("RightArrow 45");
        Assert.StartsWith("Press the Shift key", box.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void QEndsTheProgramOnTheTitleAndInTheField()
    {
        Play("Q");
        Assert.True(Application.quitRequested);
        // Boots again inside the same test; after entering the field quitRequested reads false,
        // and Q there sets it once more.
        Program.Boot();
        Play("Return", "wait 60");
        Assert.False(Application.quitRequested);
        Play("Q");
        Assert.True(Application.quitRequested);
    }
}
