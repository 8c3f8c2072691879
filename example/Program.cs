// The start: does the editor's and the engine's part. It builds the game's scene and plays it a frame at a
// time from lines on standard input, printing what the screen shows.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Main and the tests read this after frames are played, and each BuildScene call replaces it.
    /// </summary>
    public static Rigidbody2D ball;
    public static SpriteRenderer winScreen;
    public static BorderBox border;

    public static void BuildScene()
    {
        // Clearing the scene first lets BuildScene run again, as the tests do for each test, so no
        // objects from the last scene stay in play.
        Engine.NewScene();
        border = new GameObject().AddComponent<BorderBox>();
        border.cam = new GameObject().AddComponent<Camera>();
        border.topWall = new GameObject().AddComponent<BoxCollider2D>();
        border.bottomWall = new GameObject().AddComponent<BoxCollider2D>();
        border.leftWall = new GameObject().AddComponent<BoxCollider2D>();
        border.rightWall = new GameObject().AddComponent<BoxCollider2D>();

        // The ball is the only object given a Rigidbody2D, so Engine.Frame moves only the ball.
        // The border and the boxes have colliders only, so the engine treats them as walls.
        ball = new GameObject().AddComponent<Rigidbody2D>();
        ball.transform.position = new Vector2(-7.35f, -3.98f);
        ball.gameObject.AddComponent<BoxCollider2D>();
        BallControl control = ball.gameObject.AddComponent<BallControl>();
        control.pushBall = KeyCode.W;
        control.reset = KeyCode.R;

        // Each box stands on the floor; holding W for 30, 48 or 57 frames lands the ball on box 1, 2 or 3.
        AddBox<Box1>(-3f);
        AddBox<Box2>(1f);
        AddBox<Box3>(5f);

        GameMaster master = new GameObject().AddComponent<GameMaster>();
        master.key = KeyCode.W;
        master.reset = KeyCode.Space;
        master.exit = KeyCode.Escape;

        winScreen = new GameObject().AddComponent<SpriteRenderer>();
        winScreen.gameObject.AddComponent<Player1>();
    }

    private static void AddBox<T>(float x) where T : MonoBehaviour, new()
    {
        BoxCollider2D box = new GameObject().AddComponent<BoxCollider2D>();
        box.size = new Vector2(1.5f, 0.5f);
        box.transform.position = new Vector2(x, -4.25f);
        box.gameObject.AddComponent<T>();
    }

    public static void Main()
    {
        BuildScene();
        string line;
        // Play stops at the end of input or once Application.isPlaying turns false. Each line
        // holds key names and a frame count: "W 30" holds W for 30 frames, and a blank line plays
        // one frame with no keys.
        while (Application.isPlaying && (line = Console.ReadLine()) != null) {
            List<KeyCode> keys = new List<KeyCode>();
            int frames = 1;
            bool known = true;
            foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
                // Numbers are tried before key names, and a later number replaces an earlier one.
                // A count of 0 or less plays no frame but still prints.
                if (int.TryParse(word, out int number)) {
                    frames = number;
                }
                else if (Enum.TryParse(word, out KeyCode key)) {
                    keys.Add(key);
                }
                else {
                    Console.WriteLine("Unknown key: " + word + "; line skipped");
                    known = false;
                }
            }
            // One unknown word costs the whole line, including any frame count on it.
            if (!known) {
                continue;
            }
            // The same keys are held on every frame, so GetKeyDown is true for them only on the
            // first frame. The isPlaying check ends the batch early once Application.Quit is
            // called.
            for (int i = 0; i < frames && Application.isPlaying; i++) {
                Engine.Frame(keys);
            }
            Vector2 p = ball.transform.position;
            Console.WriteLine($"Ball ({p.x:0.00}, {p.y:0.00}), win screen on {SortingLayer.IDToName(winScreen.sortingLayerID)}");
            // These are the labels from the last frame's OnGUI calls, because Engine.Frame clears
            // the list before calling them.
            foreach (string label in GUI.labels) {
                Console.WriteLine(label);
            }
        }
    }
}
