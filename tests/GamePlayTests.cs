/*
 * Checks GamePlay's behaviour by rebuilding the scene with Example.Load in the constructor and
 * driving frames with Example.Step. Console output goes to a StringWriter so printed lines can be
 * compared. FramesUntil counts frames until a condition holds, and Press sets a key for a single
 * frame because Frame clears Input.keys.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests {
    StringWriter output = new();
    static GamePlay Game => Example.game;
    static bool Watched() => Game.People.Any(o => o.activeSelf);

    public GamePlayTests() {
        Console.SetOut(output);
        Example.Load();
        // At 0.25 s per frame, four frames make one second of coroutine waiting.
        Time.deltaTime = 0.25f;
    }

    static int FramesUntil(Func<bool> condition, int frames = 0) {
        // Stops at 20 frames, so a condition that never holds returns 20.
        for (; !condition() && frames < 20; frames++) Example.Step();
        return frames;
    }

    static void Press(KeyCode key) { Input.keys.Add(key); Example.Step(); }

    [Fact]
    public void WatchersComeAndGo() {
        // Clearing the sprite lets the next assertion show that it was set again by the time
        // watchers appear.
        Game.girl.sprite = null;
        // 4 or 8 frames means 1 or 2 seconds at 0.25.
        Assert.Contains(FramesUntil(Watched), new[] { 4, 8 });
        Assert.Equal(Game.girlSprites[0], Game.girl.sprite);
        Assert.Contains(FramesUntil(() => !Watched()), new[] { 3, 7 });
    }

    [Fact]
    public void SpaceWaves() {
        Press(KeyCode.Space);
        Assert.True(Game.Numbers[0].activeSelf && Game.waving.activeSelf && Game.girl.sprite == Game.girlSprites[1]);
        Assert.Equal(4, FramesUntil(() => Game.stand.activeSelf && !Game.waving.activeSelf));
        Assert.Equal("plays whistle\nTrue\nplays laugh\n", output.ToString());
    }

    [Fact]
    public void CaughtSendsOneChaser() {
        FramesUntil(Watched);
        // Speed is 30 * deltaTime, so the chaser moves 0.6 units per frame.
        Time.deltaTime = 0.02f;
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        var start = Game.People.Single(o => o.activeSelf).transform.position;
        Assert.Equal(Vector2.MoveTowards(start, Game.Pervert.position, 30 * Time.deltaTime), GameObject.scene[^1].transform.position);
        // Twenty frames cover 12 units, which is more than the farthest watcher's distance of
        // about 7.2 from (4, 3) to (0, -3).
        FramesUntil(() => false);
        Assert.Equal(Game.Pervert.position, GameObject.scene[^1].transform.position);
        Assert.DoesNotContain(Game.Numbers, o => o.activeSelf);
    }

    [Fact]
    public void RRestarts() {
        CaughtSendsOneChaser();
        Press(KeyCode.R);
        Press(KeyCode.Space);
        Assert.Single(Game.Numbers, o => o.activeSelf);
    }

    [Fact]
    public void TwelveWavesWin() {
        // With deltaTime at zero, a positive WaitForSeconds never elapses, so only key presses
        // change the state.
        Time.deltaTime = 0;
        for (var i = 0; i < 11; i++) Press(KeyCode.Space);
        Assert.DoesNotContain("Win", output.ToString());
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        Assert.EndsWith("True\nWin\nWin\n", output.ToString());
    }
}
