/*
 * Checks each job of the game by loading the scene anew for every test and playing it through
 * TowerScene's mouse, axis and contact calls, then asserting on the objects and statics it leaves.
 * Tests read shared statics such as Host.objects, Input and PlayerCharacter's fields, so each
 * test's setup resets them and the tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played through the scene of example/ as a player would play it.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this setup runs before every test.
    /// </summary>
    public JobTests()
    {
        // Scripts keep static state between scenes, as they do in Unity.
        PlayerCharacter.Inventory.Clear();
        PlayerCharacter.InUse = null;
        TowerScene.Load();
        // One frame with the button up lets every script in play run its Start before the test
        // begins.
        TowerScene.Play(TowerScene.World(0f, 0f), false);
    }

    static GameObject Sphere => Host.objects.First(obj => obj.name == "Sphere");
    /// <summary>
    /// Children come from Host.objects in creation order, so Block(n) is "Block n" at (2n, −4).
    /// </summary>
    static GameObject Block(int n) => TowerScene.Blocks.transform.Cast<Transform>().ElementAt(n).gameObject;

    [Fact]
    public void ButtonReleaseTakesACopyOfThePiece()
    {
        // Take presses over button 2 in one frame and releases it in the next, and only the
        // release counts as a click.
        TowerScene.Take(2);

        Assert.Equal("Piece 2(Clone)", PlayerCharacter.InHand.name);
        Assert.NotNull(PlayerCharacter.InHand.GetComponent("Move"));
        Assert.Equal(2, PlayerCharacter.IndexOfPiece);
        Assert.Same(PlayerCharacter.Inventory[2], PlayerCharacter.InUse);
        Assert.Single(((AudioSource)TowerScene.Player.GetComponent("AudioSource")).played);
    }

    [Fact]
    public void PieceFollowsTheMouseAndTurnsWithTheAxis()
    {
        TowerScene.Take(0);
        Input.axes["Horizontal"] = 1f;
        TowerScene.Play(TowerScene.World(1f, 2f), false, 5);

        Assert.Equal(new Vector3(1f, 2f, 0f), PlayerCharacter.InHand.transform.position);
        // Five frames at 100 degrees a second and 0.02 s a frame give 10 degrees.
        Assert.Equal(5 * 100f * Time.deltaTime, PlayerCharacter.InHand.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void PressOverTheInventoryPutsThePieceBack()
    {
        TowerScene.Take(1);
        var item = PlayerCharacter.InUse;
        TowerScene.Play(TowerScene.World(1f, 1f), false);
        TowerScene.Play(TowerScene.Button(3), true);

        Assert.Null(PlayerCharacter.InUse);
        Assert.Same(item, PlayerCharacter.Inventory.Last());
        // InHand still names the clone after it is put back, but the clone is no longer in play.
        Assert.DoesNotContain(PlayerCharacter.InHand, Host.objects);
    }

    [Fact]
    public void PressElsewhereDropsThePieceOntoTheTower()
    {
        var piece = TowerScene.Drop(0, 0f, -1f);

        Assert.Equal(new[] { piece }, Tower.TowerBlocks);
        Assert.Equal("Tower", piece.tag);
        Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY,
            piece.rigidbody.constraints);
        Assert.NotNull(piece.GetComponent("AudioSource"));
        Assert.NotNull(piece.GetComponent("CollisionSound"));
        Assert.True(piece.collider.enabled);
        Assert.Null(piece.GetComponent("Move"));
        Assert.Null(PlayerCharacter.InUse);
    }

    [Fact]
    public void FirstContactPlaysTheDropSoundOnce()
    {
        var piece = TowerScene.Drop(0, 0f, -1f);
        TowerScene.Touch(piece, Block(0), true);
        TowerScene.Touch(piece, Block(1), true);

        Assert.Equal("_Sounds/sfx_drop", ((AudioSource)piece.GetComponent("AudioSource")).played.Single().name);
        Assert.Null(piece.GetComponent("CollisionSound"));
    }

    [Fact]
    public void SphereStandsAtTheMassWeightedCentre()
    {
        TowerScene.Drop(0, 0f, -1f);
        TowerScene.Drop(1, 4f, 1f).rigidbody.mass = 3f;
        TowerScene.Play(TowerScene.World(0f, 0f), false);

        Assert.True(Sphere.active);
        // The centre is weighted by mass: x = (0·1 + 4·3) / 4 = 3 and y = (−1·1 + 1·3) / 4 = 0.5.
        Assert.Equal(new Vector3(3f, 0.5f, 0f), Sphere.transform.position);
    }

    [Fact]
    public void SphereIsHiddenWhileTheTowerIsEmpty()
    {
        Assert.False(Sphere.active);
        TowerScene.Drop(0, 0f, -1f);
        Assert.True(Sphere.active);
        TowerScene.Play(TowerScene.World(0f, -1f), true);
        TowerScene.Play(TowerScene.World(0f, -1f), false);

        Assert.False(Sphere.active);
    }

    [Fact]
    public void PressOnATowerBlockTakesItOut()
    {
        var piece = TowerScene.Drop(0, 0f, -1f);
        // The dropped piece sits at (0, −1), so this press is on it, and the check right after
        // shows it leaves the tower at once.
        TowerScene.Play(TowerScene.World(0f, -1f), true, 2);
        Assert.Empty(Tower.TowerBlocks);
        TowerScene.Play(TowerScene.World(2f, 2f), false, 2);

        Assert.Empty(Tower.TowerBlocks);
        Assert.Equal("Blocks", piece.tag);
        Assert.Null(piece.rigidbody);
        Assert.Equal(new Vector3(2f, 2f, 0f), piece.transform.position);
    }

    [Fact]
    public void DragPullsTheChildBlockByForceAndReleaseStopsIt()
    {
        // Block 2 is at (4, −4); the next frame's mouse at x = −3 lies to its left, so its
        // velocity turns negative.
        TowerScene.Play(TowerScene.World(4f, -4f), true);
        TowerScene.Play(TowerScene.World(-3f, -4f), true);
        Assert.True(Block(2).rigidbody.velocity.x < 0f);

        TowerScene.Play(TowerScene.World(-3f, -4f), false);
        Assert.Equal(Vector3.zero, Block(2).rigidbody.velocity);
    }

    [Fact]
    public void DragTakesOnlyItsOwnChildBlocks()
    {
        // This cube stands at the origin with no parent, so the press at (0, 0) is over it but it
        // isn't a child of Blocks.
        var other = GameObject.CreatePrimitive(PrimitiveType.Cube);
        other.AddComponent("Rigidbody");
        TowerScene.Play(TowerScene.World(0f, 0f), true);
        TowerScene.Play(TowerScene.World(-3f, 0f), true, 60);

        Assert.Equal(Vector3.zero, other.transform.position);
        Assert.Equal(Vector3.zero, other.rigidbody.velocity);
    }

    [Fact]
    public void DragStopsWithinTwoUnitsAndSetsTheBlockAtTheMouseASecondAfterTheLastContact()
    {
        TowerScene.Play(TowerScene.World(0f, -4f), true);
        // The mouse is 1.5 units from Block 0, and the block stays at (0, −4).
        TowerScene.Play(TowerScene.World(1.5f, -4f), true);
        Assert.Equal(new Vector3(0f, -4f, 0f), Block(0).transform.position);

        TowerScene.Touch(TowerScene.Blocks, Block(0), false);
        // Forty frames are 0.8 s after the ended contact, so the block hasn't yet been set at the
        // mouse.
        TowerScene.Play(TowerScene.World(-3f, -4f), true, 40);
        Assert.NotEqual(new Vector3(-3f, -4f, 0f), Block(0).transform.position);
        // Fifteen more frames bring it to 55 frames, 1.1 s, and the block is set at the mouse.
        TowerScene.Play(TowerScene.World(-3f, -4f), true, 15);
        Assert.Equal(new Vector3(-3f, -4f, 0f), Block(0).transform.position);
    }

    [Fact]
    public void StillBlockJoinsTheTowerBlocksItTouches()
    {
        var piece = TowerScene.Drop(0, 0f, -1f);
        TowerScene.Touch(Block(0), piece, true);
        // Eighty still frames are 1.6 s of contact without movement.
        TowerScene.Play(TowerScene.World(0f, 0f), false, 80);

        Assert.Same(piece.rigidbody, ((FixedJoint)Block(0).GetComponent("FixedJoint")).connectedBody);
    }

    [Fact]
    public void EndedContactIsNotJoinedAndMovementRestartsTheCount()
    {
        var piece = TowerScene.Drop(0, 0f, -1f);
        TowerScene.Touch(Block(0), piece, true);
        TowerScene.Touch(Block(0), piece, false);
        TowerScene.Touch(Block(1), piece, true);
        TowerScene.Play(TowerScene.World(0f, 0f), false, 60);
        // Moving Block 1 restarts its count, so the 40 frames that follow aren't enough for a
        // joint.
        Block(1).transform.position = new Vector3(2f, -3f, 0f);
        TowerScene.Play(TowerScene.World(0f, 0f), false, 40);
        Assert.Null(Block(1).GetComponent("FixedJoint"));

        // Now 80 frames have passed since the move, and only Block 1, whose contact never ended,
        // is joined.
        TowerScene.Play(TowerScene.World(0f, 0f), false, 40);
        Assert.Null(Block(0).GetComponent("FixedJoint"));
        Assert.NotNull(Block(1).GetComponent("FixedJoint"));
    }

    [Fact]
    public void LightUpTurnsEachChildBlockYellow()
    {
        ((TowerConstruct)TowerScene.Blocks.GetComponent("TowerConstruct")).LightUp();

        foreach (Transform block in TowerScene.Blocks.transform)
        {
            Assert.Equal(Color.yellow, block.gameObject.renderer.material.colors["_Color"]);
        }
    }
}
