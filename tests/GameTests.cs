using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests stay in one class.
public class GameTests
{
    private static Vector2 Ball => Program.ball.transform.position;

    public GameTests() {
        Program.BuildScene();
        // The score is set before the first frame, so the labels from Play(1) already show 20.
        GameMaster.score = 20;
        Play(1);
    }

    private static void Play(int frames, params KeyCode[] keys) {
        for (int i = 0; i < frames; i++) {
            Engine.Frame(keys);
        }
    }

    // Holds W for the frames given, then waits for a box to score.
    private static void Throw(int frames) {
        int before = GameMaster.score;
        Play(frames, KeyCode.W);
        // The wait is at most 200 idle frames, which is 4 seconds at the engine's 0.02 step. If no
        // box scores by then, the caller's score check fails.
        for (int i = 0; i < 200 && GameMaster.score == before; i++) {
            Play(1);
        }
    }

    private static void AssertAtLaunchSpot() {
        Assert.Equal((-7.35f, -3.98f), (Ball.x, Ball.y));
        Assert.Equal((0f, 0f), (Program.ball.velocity.x, Program.ball.velocity.y));
    }

    [Fact]
    public void StartShowsTheInstructionsUntilWIsHeld() {
        // NewScene sets 1024 by 768, so 1100 by 600 shows that a script has called
        // Screen.SetResolution by the end of the first frame.
        Assert.Equal((1100, 600), (Screen.width, Screen.height));
        Assert.Equal("Score: 20", GUI.labels[0]);
        Assert.StartsWith("Get an exact score of 1 to win.", GUI.labels[1]);
        Play(2, KeyCode.W);
        Assert.Equal(new[] { "Score: 20" }, GUI.labels);
    }

    [Fact]
    public void HoldingWPushesTheBallUntilX348() {
        Play(10, KeyCode.W);
        Assert.True(Ball.x > -7.35f && Ball.y > -3.98f);
        while (Ball.x < 3.48f) {
            Play(1, KeyCode.W);
        }
        Vector2 velocity = Program.ball.velocity;
        Play(1, KeyCode.W);
        Assert.Equal(velocity.x, Program.ball.velocity.x);
    }

    [Fact]
    public void RPutsTheBallBack() {
        Play(20, KeyCode.W);
        Play(1, KeyCode.R);
        AssertAtLaunchSpot();
    }

    [Fact]
    public void EachBoxTakesItsNumberOffTheScoreAndSendsTheBallBack() {
        foreach ((int frames, int points) in new[] { (30, 1), (48, 2), (57, 3) }) {
            int before = GameMaster.score;
            Throw(frames);
            Assert.Equal(before - points, GameMaster.score);
            AssertAtLaunchSpot();
        }
        // 20 − 1 − 2 − 3 is already 14, so Score("4") must leave the score unchanged.
        GameMaster.Score("4");
        Assert.Equal(14, GameMaster.score);
    }

    [Fact]
    public void AnExactScoreOf1WinsAndSpaceRestarts() {
        // 2 − 1 leaves exactly 1, the winning score.
        GameMaster.score = 2;
        Throw(30);
        Assert.Equal("Ending", SortingLayer.IDToName(Program.winScreen.sortingLayerID));
        Assert.Contains("Press SPACE to Restart!", GUI.labels);
        Play(1, KeyCode.Space);
        Play(1);
        Assert.Equal(20, GameMaster.score);
        Assert.Equal("Background", SortingLayer.IDToName(Program.winScreen.sortingLayerID));
        Assert.StartsWith("Get an exact score", GUI.labels[1]);
    }

    [Fact]
    public void AScoreBelow1LosesAndSpaceRestarts() {
        GameMaster.score = 2;
        // 2 − 3 gives −1, which is below 1.
        Throw(57);
        Assert.Equal(new[] { "Score: -1", "YOU LOSE!", "Press SPACE to Restart!" }, GUI.labels);
        Play(1, KeyCode.Space);
        Assert.Equal(20, GameMaster.score);
    }

    [Fact]
    public void EscapeQuits() {
        Play(1, KeyCode.Escape);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void WallsFollowTheScreenAndStopALongThrow() {
        // The side walls sit at ±5 × 1100 / 600 ≈ ±9.17, the camera's half width, just as the top
        // and bottom walls sit at its half height of 5.
        Assert.Equal((5f, -5f), (Program.border.topWall.transform.position.y, Program.border.bottomWall.transform.position.y));
        Assert.Equal(-9.17f, Program.border.leftWall.transform.position.x, 0.01f);
        Assert.Equal(9.17f, Program.border.rightWall.transform.position.x, 0.01f);
        Play(90, KeyCode.W);
        Play(200);
        // The ball rests 1 inside the centre of each wall it touches: its own half size of 0.5
        // plus half of the wall's size.
        Assert.Equal(8.17f, Ball.x, 0.01f);
        Assert.Equal(-4f, Ball.y, 0.01f);
        Assert.Equal((0f, 0f), (Program.ball.velocity.x, Program.ball.velocity.y));
    }
}
