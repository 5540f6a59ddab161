/*
 * Plays whole runs to their end through Play and checks what the game leaves behind: objects found
 * by name, static flags on game classes, PlayerPrefs values, and printed lines tagged [sound],
 * [id.net] and [scene]. Each test builds a Play from key=value settings, usually clicks
 * logInOutBtn, calls Start, and then advances with wait, hold and click commands or with Survive.
 * ToTheBird and ToTheChoice bring a fresh run to the bird pickup or to the level's choice menu,
 * and Fly then steers the hero through the flight. The game keeps its state in statics such as
 * JumpAndCollision.died, so each check reads them right after the step that should change them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game's end: death and the die menu, the bird flight, the level end, the pause.
public class EndTests
{
    [Fact]
    public void DeathShowsTheDieMenuThenTryAgainSubmitAndMenu()
    {
        // Died=9 makes this death the tenth, which the test ties to the Not giving up achievement,
        // its ach8S popup and a stored Died of 10.
        var play = new Play("Tutorial=1 Died=9");
        play.Run("click logInOutBtn");
        // The loop below steps about one 60 Hz frame at a time until the death flag flips, so the
        // checks that follow see the frame of death.
        play.Start();
        while (!JumpAndCollision.died) play.Run("wait 0.017");
        Assert.Contains("[sound] death", play.Printed);
        Assert.False(BackgroundsAll.go);
        // Mathf.Round uses Math.Round, which rounds halves to even, so a distance of 12.5 is
        // posted and shown as "12".
        string score = Mathf.Round(JumpAndCollision.distanceForScore).ToString();
        Assert.Contains("[id.net] score " + score + " posted for tester", play.Printed);
        Assert.Contains("achievement unlocked: Not giving up", play.Printed);
        Assert.Equal("ach8S", Play.Sprite("achievement(Clone)"));
        // The die menu is still absent after 1.45 s and present 0.1 s later, so it appears in that
        // window.
        play.Run("wait 1.45");
        Assert.Null(Play.Find("dieMenu(Clone)"));
        play.Run("wait 0.1");
        Assert.Equal(score, Play.Find("currScore").GetComponent<TextMesh>().text);
        Assert.Equal(score, Play.Find("bestScore").GetComponent<TextMesh>().text);
        Assert.Equal("endText0", Play.Sprite("amazingText"));
        Assert.NotNull(Play.Find("y8_logo"));
        Assert.NotNull(Play.Find("recordSign(Clone)"));
        Assert.Null(Play.Find("Tarzan"));
        Assert.Equal(10, PlayerPrefs.GetInt("Died"));
        Assert.Contains("[id.net] leaderboard: tester " + score, play.Run("click submitBtn"));
        // Try again puts the hero back at its start position, empties the obstacle container and
        // clears the score text.
        Assert.Contains("[sound] click", play.Run("click tryAgainBtn"));
        Assert.Equal(new Vector3(-5.35f, 3.17f, 0f), Play.At("Tarzan"));
        Assert.Empty(Play.Find("ObstaclesContainer").transform.Cast<Transform>());
        Assert.Null(Play.Find("y8_logo"));
        Assert.Equal("", Play.Find("score").GetComponent<TextMesh>().text);
        // With no input the new run ends in the die menu within nine seconds, and the best score
        // still shows the first run's score.
        play.Run("wait 9");
        Assert.NotNull(Play.Find("dieMenu(Clone)"));
        Assert.Equal(score, Play.Find("bestScore").GetComponent<TextMesh>().text);
        Assert.Contains("[scene] 0", play.Run("click menuBtn"));
    }

    // Keeps the hero flying at the given height, above the birds, by holding and letting go;
    // returns the most birds seen at once.
    static int Fly(Play play, float height)
    {
        // frames is how many frames the previous command is taken to span: 4 after a hold and 1
        // after a wait, so speed stays a per-second value.
        var hero = Play.Find("Tarzan").transform;
        float last = hero.position.y, frames = 1f;
        int birds = 0;
        while (JumpAndCollision.special && !JumpAndCollision.died)
        {
            birds = Math.Max(birds, Play.Find("BirdContainer").transform.Cast<Transform>().Count());
            float y = hero.position.y, speed = (y - last) / (frames * Time.deltaTime);
            // The hero's height is predicted as y plus the braking distance v·|v|/20 plus a 0.1 s
            // lead; for y = 4 and v = 2 that is 4 + 0.2 + 0.2 = 4.4, below 4.85, so space is held,
            // and for v = -2 it is 3.6, so space is held as well.
            bool hold = y + speed * Math.Abs(speed) / 20f + speed * 0.1f < height;
            last = y;
            frames = hold ? 4f : 1f;
            play.Run(hold ? "hold space 0.05" : "wait 0.017");
        }
        return birds;
    }

    static Play ToTheBird()
    {
        var play = new Play("Tutorial=1");
        play.Run("click logInOutBtn");
        play.Start();
        // chanceForBird is private, so reflection sets it to 100 on the camera's Obstacles; the
        // loop that follows then waits one frame at a time for the pickup.
        typeof(Obstacles).GetField("chanceForBird", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Camera.main.GetComponent<Obstacles>(), 100f);
        while (!JumpAndCollision.special) play.Run("wait 0.017");
        return play;
    }

    [Fact]
    public void TheBirdPickupStartsAFlightThatLandsAfterFifteenSeconds()
    {
        var play = ToTheBird();
        Assert.False(JumpAndCollision.jumpAllowed);
        Assert.NotNull(Play.Find("tut6Text"));
        Assert.Equal(new Vector3(-3f, 0f, -10f), CameraShake.cameraFinal);
        Assert.True(Play.Find("carrier(Clone)").GetComponent<Carrier>().go);
        // Time is measured from the pickup frame; the flight is checked to last at least 17.5 s
        // and at most 19.733 s, which is 1.733 s plus the fifteen seconds plus 0.767 to 3 s.
        float start = Time.time;
        Assert.Contains("[sound] jumpOnBird", play.Run("wait 0.75"));
        Assert.Null(Play.Find("carrier(Clone)"));
        Assert.Equal(5.25f, CameraShake.zoomFinal);
        play.Run("wait 1");
        Assert.InRange(Play.At("Tarzan").y, 0.75f, 0.85f);
        play.Run("hold space 0.5");
        Assert.InRange(Play.At("Tarzan").y, 1f, 3f);
        Assert.True(Play.Find("Tarzan").transform.eulerAngles.z > 10f);
        play.Run("wait 0.5");
        Assert.True(Play.Find("Tarzan").transform.eulerAngles.z < 0f);
        // Flying at 4.85, above the birds, must meet between 2 and 6 birds at once without dying.
        Assert.InRange(Fly(play, 4.85f), 2, 6);
        Assert.False(JumpAndCollision.died);
        Assert.InRange(Time.time - start, 1.733f + 15f + 0.767f, 1.733f + 15f + 3f);
        Assert.Contains("achievement unlocked: Survive the flight", play.Printed);
        Assert.Equal(new Vector3(-5.12f, -1.98f, 0f), Play.At("Tarzan"));
        Assert.True(Play.Find("carrier(Clone)").GetComponent<Carrier>().go);
        Assert.True(JumpAndCollision.jumpAllowed);
        Assert.False(BirdSpawner.makeBirds);
        Assert.Contains("[sound] jump", play.Run("click"));

        // On the second run the hero gets no input after the pickup, so it must fall below -2.3,
        // fire birdDie, and bring up the die menu 0.55 s later.
        play = ToTheBird();
        play.Run("wait 1.75");
        while (!JumpAndCollision.died) play.Run("wait 0.017");
        Assert.True(Play.At("Tarzan").y < -2.3f);
        Assert.Contains("birdDie", Play.Find("Tarzan").GetComponent<Animator>().triggers);
        play.Run("wait 0.55");
        Assert.NotNull(Play.Find("dieMenu(Clone)"));
    }

    // Runs the level to its choice menu; top is the highest time scale on the way.
    static Play ToTheChoice(float levelLength, out float top)
    {
        var play = new Play("Tutorial=1");
        Indicator.levelLength = levelLength;
        play.Run("click logInOutBtn");
        play.Start();
        top = 0f;
        // The loop gives up after 300 calls to Survive if endGameMenu never appears; top is
        // sampled after every call.
        for (int i = 0; i < 300 && Play.Find("endGameMenu") is null; i++) { play.Survive(0.1f); top = Math.Max(top, Time.timeScale); }
        return play;
    }

    [Fact]
    public void TheLevelEndsInAChoiceAndSavingJaneEndsTheRun()
    {
        var play = ToTheChoice(8f, out float top);
        // With a level length of 8 the time scale peaks between 1.4 and 1.5, and it is back to 1
        // while the choice waits.
        Assert.InRange(top, 1.4f, 1.5f);
        Assert.True(Indicator.waitingForChoice);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, BackgroundsAll.multiplier);
        Assert.Contains("walk", Play.Find("Tarzan").GetComponent<Animator>().triggers);
        float distance = JumpAndCollision.distanceForScore;
        // Clicks during the choice neither add distance nor lift the hero off the ground at -2.
        play.Run("wait 1", "click", "wait 0.2");
        Assert.Equal(distance, JumpAndCollision.distanceForScore);
        Assert.Equal(-2f, Play.At("Tarzan").y);
        string printed = play.Run("click endSc1");
        Assert.Contains("[sound] click", printed);
        Assert.Contains("achievement unlocked: Save Jane", printed);
        Assert.Contains("posted for tester", printed);
        Assert.Contains(Engine.Active(), g => g.name == "achievement(Clone)" && g.GetComponent<SpriteRenderer>().sprite.name == "ach7S");
        Assert.Equal("", Play.Find("score").GetComponent<TextMesh>().text);
        Assert.Null(Play.Find("Indicator"));
        Assert.NotNull(Play.Find("Jane(Clone)"));
        // Saving Jane plays two swoosh sounds within 3.2 s, removes Jane and hides the hero before
        // the die menu comes.
        Assert.Equal(2, Play.Times(play.Run("wait 3.2"), "[sound] swoosh"));
        Assert.Null(Play.Find("Jane(Clone)"));
        Assert.False(Play.Find("Tarzan").GetComponent<SpriteRenderer>().enabled);
        play.Run("click", "wait 0.6");
        Assert.NotNull(Play.Find("dieMenu(Clone)"));
        Assert.Equal("endText5", Play.Sprite("amazingText"));
    }

    [Fact]
    public void ContinuingBringsJaneThenTheRunGoesOnWithAHigherTimeScale()
    {
        var play = ToTheChoice(8f, out float top);
        // top is reset so that it reflects only the stretch after continuing, which must peak at
        // 1.6 to 1.75, above the first level's range.
        top = 0f;
        play.Run("click endSc2");
        Assert.NotNull(Play.Find("Jane"));
        Assert.Contains("[sound] janeSigh", play.Run("wait 3"));
        Assert.Contains("fall", Play.Find("Jane").GetComponent<Animator>().triggers);
        Assert.True(JumpAndCollision.jumpAllowed);
        Assert.True(Play.At("Indicator").y > 25f);
        play.Run("wait 1");
        Assert.Null(Play.Find("Jane"));
        Assert.Equal(new Vector3(0f, 0.91f, -10f), CameraShake.cameraFinal);
        Assert.Equal(1f, BackgroundsAll.multiplier);
        for (int i = 0; i < 140; i++) { play.Survive(0.1f); top = Math.Max(top, Time.timeScale); }
        Assert.False(JumpAndCollision.died);
        Assert.InRange(top, 1.6f, 1.75f);
    }

    [Fact]
    public void PauseStopsTimeAndResumesOrLeavesForTheMenu()
    {
        var play = new Play("Tutorial=1");
        play.Start();
        play.Run("wait 3");
        // scale is saved before pausing, so the test can check that resuming with "no" restores it
        // exactly.
        float scale = Time.timeScale;
        play.Run("click menuSmallBtn");
        float x = Play.At("ObstaclesContainer").x;
        play.Run("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new Vector3(0f, 1f, 0f), Play.At("Menu2"));
        Assert.False(JumpAndCollision.jumpAllowed);
        // The obstacles do not move during a second at time scale 0.
        Assert.Equal(x, Play.At("ObstaclesContainer").x);
        Assert.Contains("[sound] click", play.Run("click no"));
        Assert.Equal(scale, Time.timeScale);
        Assert.Equal(-10f, Play.At("Menu2").y);
        // Jumping stays off on the frame of resuming and is back within 0.1 s.
        Assert.False(JumpAndCollision.jumpAllowed);
        play.Run("wait 0.1");
        Assert.True(JumpAndCollision.jumpAllowed);
        // "yes" loads scene 0 and sets the time scale back to 1, and a fresh Start begins at
        // distance 0.
        Assert.Contains("[scene] 0", play.Run("click menuSmallBtn", "click yes"));
        Assert.Equal(1f, Time.timeScale);
        play.Start();
        Assert.Equal(0f, JumpAndCollision.distanceForScore);
    }
}
