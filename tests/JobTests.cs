using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played through the scene of example/ as a player would play it.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        // Scripts keep static state between scenes, as they do in Unity.
        PlayerCharacter.Inventory.Clear();
        PlayerCharacter.InUse = null;
        TowerScene.Load();
        TowerScene.Play(TowerScene.World(0f, 0f), false);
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
