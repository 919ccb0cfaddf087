/*
 * Builds the scene through TowerScene, then plays it frame by frame with set mouse positions,
 * button states and the Horizontal axis, printing a numbered result after each step. Each step
 * relies on the state the earlier ones left: the piece taken in step 1 is carried and put back,
 * and the two dropped pieces are later touched, taken out and joined to. Contacts are never
 * detected; TowerScene.Touch sends them by hand.
 */
using System;
using System.Linq;
using UnityEngine;

// Plays the scene through every job of the game and prints what came back.
TowerScene.Load();
TowerScene.Take(1);
var piece = PlayerCharacter.InHand;
var click = (AudioSource)TowerScene.Player.GetComponent("AudioSource");
Console.WriteLine($"1. took {piece.name}, Move {piece.GetComponent("Move") != null}, IndexOfPiece {PlayerCharacter.IndexOfPiece}, " +
    $"InUse is Inventory[1] {PlayerCharacter.InUse == PlayerCharacter.Inventory[1]}, clicks {click.played.Count}");

// The axis stays at 1 for the ten frames of the next line and then goes back to 0, so later steps
// play with it at rest.
Input.axes["Horizontal"] = 1f;
// On the 800 by 600 screen, World(1, 2) is the pixel (460, 420): 400 + 1·60 and 300 + 2·60.
TowerScene.Play(TowerScene.World(1f, 2f), false, 10);
Input.axes["Horizontal"] = 0f;
Console.WriteLine($"2. carried to {piece.transform.position}, turned {piece.transform.eulerAngles.z} degrees");

// Button(0) is the pixel (40, 543.75), and the mouse is held there, not released.
TowerScene.Play(TowerScene.Button(0), true);
Console.WriteLine($"3. put back: InUse {PlayerCharacter.InUse?.ToString() ?? "null"}, piece in play {Host.objects.Contains(piece)}");

TowerScene.Play(TowerScene.World(0f, 0f), false);
var first = TowerScene.Drop(0, 0f, -1f);
Console.WriteLine($"4. dropped {first.name}: tower {Tower.TowerBlocks.Count}, tag {first.tag}, {first.rigidbody.constraints}, " +
    $"Move {first.GetComponent("Move") != null}");

// Children are found by filtering Host.objects, so the list keeps creation order: Block 0, 1, 2.
var blocks = TowerScene.Blocks.transform.Cast<Transform>().Select(child => child.gameObject).ToList();
TowerScene.Touch(first, blocks[0], true);
Console.WriteLine($"5. landed: played {((AudioSource)first.GetComponent("AudioSource")).played.Single().name}, " +
    $"CollisionSound {first.GetComponent("CollisionSound") != null}");

var second = TowerScene.Drop(2, 3f, 1f);
second.rigidbody.mass = 3f;
TowerScene.Play(TowerScene.World(3f, 1f), false);
Console.WriteLine($"6. centre of mass at {Host.objects.First(obj => obj.name == "Sphere").transform.position}");

TowerScene.Play(TowerScene.World(3f, 1f), true);
TowerScene.Play(TowerScene.World(3f, 1f), false);
Console.WriteLine($"7. took out {second.name}: tower {Tower.TowerBlocks.Count}, tag {second.tag}, Move {second.GetComponent("Move") != null}");

// Block 2 stands at (4, −4), so this press lands on it.
TowerScene.Play(TowerScene.World(4f, -4f), true);
TowerScene.Play(TowerScene.World(-3f, -4f), true, 5);
Console.WriteLine($"8. dragged by force to {blocks[2].transform.position}, velocity {blocks[2].rigidbody.velocity}");
TowerScene.Touch(TowerScene.Blocks, blocks[2], false);
// Sixty frames of 0.02 s make 1.2 s after the ended contact.
TowerScene.Play(TowerScene.World(-3f, -4f), true, 60);
TowerScene.Play(TowerScene.World(-3f, -4f), false);
Console.WriteLine($"   1 s without contact: at {blocks[2].transform.position}, released with velocity {blocks[2].rigidbody.velocity}");

TowerScene.Touch(blocks[2], first, true);
TowerScene.Play(TowerScene.World(-3f, -4f), false, 80);
Console.WriteLine($"9. joined to {((FixedJoint)blocks[2].GetComponent("FixedJoint")).connectedBody.gameObject.name}");

((TowerConstruct)TowerScene.Blocks.GetComponent("TowerConstruct")).LightUp();
Console.WriteLine($"10. lit up: {string.Join(", ", blocks.Select(block => block.renderer.material.colors["_Color"]))}");
