using UnityEngine;

/// <summary>
/// The scene as Unity would load it, and the host's frames, mouse and keys.
/// </summary>
public static class TowerScene
{
    /// <summary>The object holding the player's scripts, and the one holding the draggable blocks.</summary>
    public static GameObject Player, Blocks;

    public static void Load()
    {
        Host.Clear();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // With the stub's orthographic size of 5, this camera sees 10 units of height around (0,
        // 0). World relies on that.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent("Camera");

        Player = new GameObject("Player");
        Player.AddComponent("Tower");
        Player.AddComponent("PlayerCharacter");
        Player.AddComponent("AudioSource");
        var inventory = (MyGUIrev)Player.AddComponent("MyGUIrev");
        inventory.clickSound = new AudioClip { name = "click" };
        inventory.icons = new Texture2D[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
        inventory.pieces = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // A prefab stays out of play.
            inventory.pieces[i] = GameObject.CreatePrimitive(PrimitiveType.Cube);
            inventory.pieces[i].name = "Piece " + i;
            // Widths of 1 to 4 units, so the raycast box of each piece differs.
            inventory.pieces[i].transform.localScale = new Vector3(1f + i, 1f, 1f);
            // Out of Host.objects, no frame or raycast sees the prefab. Copies made from it go
            // into play.
            Host.objects.Remove(inventory.pieces[i]);
        }
        Player.AddComponent("CenterOfMass");
        Player.AddComponent("ClickVanish");

        Blocks = new GameObject("Blocks");
        Blocks.AddComponent("BlockDrag");
        Blocks.AddComponent("TowerConstruct");
        for (int i = 0; i < 3; i++)
        {
            var block = GameObject.CreatePrimitive(PrimitiveType.Cube);
            block.name = "Block " + i;
            // Children of Blocks are what BlockDrag may drag and what Blocks.transform enumerates.
            block.transform.parent = Blocks.transform;
            // Blocks stand at x = 0, 2 and 4 on y = -4.
            block.transform.position = new Vector3(2f * i, -4f, 0f);
            block.AddComponent("Rigidbody");
            block.AddComponent("ConnectBlocks");
        }
    }

    /// <summary>Plays frames with the mouse at that screen point, its button held or not.</summary>
    public static void Play(Vector3 mouse, bool held, int frames = 1)
    {
        // Input takes the held state at the next frame, so a press reads as down only in its first
        // frame.
        Input.mousePosition = mouse;
        Input.mouseHeld = held;
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>The screen point of a world point, seen by the scene's camera (at x = y = 0, 10 units high).</summary>
    public static Vector3 World(float x, float y) =>
        new Vector3(Screen.width / 2f + x * Screen.height / 10f, Screen.height / 2f + y * Screen.height / 10f, 0f);

    /// <summary>The screen point on button N of the inventory window.</summary>
    public static Vector3 Button(int n) => new Vector3(Screen.width / 20f, Screen.height * (1f - (n + 0.75f) / 8f), 0f);

    /// <summary>Clicks button N of the inventory window: pressed, then released.</summary>
    public static void Take(int n)
    {
        // GUI.Button reports a click only in the release frame, so the press comes first.
        Play(Button(n), true);
        Play(Button(n), false);
    }

    /// <summary>Takes piece N, carries it to a world point and drops it there.</summary>
    public static GameObject Drop(int n, float x, float y)
    {
        Take(n);
        var piece = PlayerCharacter.InHand;
        // A frame with the button up carries the piece to the point before the press drops it.
        Play(World(x, y), false);
        Play(World(x, y), true);
        Play(World(x, y), false);
        return piece;
    }

    /// <summary>Reports a contact of two objects starting or ending.</summary>
    public static void Touch(GameObject block, GameObject other, bool starts) =>
        block.SendMessage(starts ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = other });
}
