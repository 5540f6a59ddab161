/*
 * Checks a run from its start until obstacles and the score appear. A Play with no settings goes
 * through the intro and the tutorial hay stacks, while one with Tutorial=1 skips them unless
 * tutBtn is clicked early. Tests advance time with wait, hold, click and Survive, read positions
 * with Play.At and count objects among Engine.Active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game: intro and tutorial, jumping, the running world, score and records.
public class GameTests
{
    /// <summary>
    /// The name must match exactly, so clones are counted only under their "(Clone)" name, and only
    /// active objects count.
    /// </summary>
    static int Count(string name) { return Engine.Active().Count(g => g.name == name); }

    [Fact]
    public void FirstRunIntroAndTutorialThenTheObstacles()
    {
        var play = new Play();
        play.Start();
        // The fallDown sound comes between 0.42 s and 0.47 s after Start.
        Assert.DoesNotContain("fallDown", play.Run("wait 0.42"));
        Assert.Contains("[sound] fallDown", play.Run("wait 0.05"));
        Assert.NotEqual(new Vector3(0f, 0.91f, -10f), Camera.main.transform.position);
        play.Run("wait 1.6");
        // Background scrolling starts between 2.07 s and 2.12 s, the camera is then back at (0,
        // 0.91, -10), and jumping is allowed 0.15 s later.
        Assert.False(BackgroundsAll.go);
        play.Run("wait 0.05");
        Assert.True(BackgroundsAll.go);
        Assert.False(JumpAndCollision.jumpAllowed);
        Assert.Equal(new Vector3(0f, 0.91f, -10f), Camera.main.transform.position);
        play.Run("wait 0.15");
        Assert.True(JumpAndCollision.jumpAllowed);
        play.Survive(1.5f);
        // Tutorial texts are shown at y 3 and moved away to y -8 once their stage passes.
        Assert.Equal(3f, Play.At("tut1Text").y);
        play.Survive(3f);
        Assert.Equal(-8f, Play.At("tut1Text").y);
        Assert.Equal(3f, Play.At("tut2Text").y);
        play.Survive(7f);
        Assert.Equal(1, Count("hay1(Clone)"));
        Assert.Equal(1, Count("hay2(Clone)"));
        Assert.Null(Play.Find("scoreLabel"));
        play.Survive(7f);
        Assert.Equal(1, Count("hay3(Clone)"));
        Assert.Null(Play.Find("tut5Text"));
        play.Survive(3f);
        // After about 21.5 s of survival the tutorial is recorded in PlayerPrefs, and obstacles
        // that are not hay begin to appear.
        Assert.True(PlayerPrefs.HasKey("Tutorial"));
        Assert.NotNull(Play.Find("scoreLabel"));
        Assert.NotNull(Play.Find("Indicator"));
        Assert.Equal(3f, Play.At("tut4Text").y);
        Assert.Contains(Play.Find("ObstaclesContainer").transform.Cast<Transform>(), o => !o.name.StartsWith("hay"));
    }

    [Fact]
    public void AHayStackThatIsHitComesAgainWithHintFive()
    {
        var play = new Play();
        play.Start();
        // Without input the hero hits the first hay stack; the stack fires destroy, hint five
        // shows, and a second hay1 comes while tutStage is 2.
        play.Run("wait 9.5");
        Assert.Equal("destroy", Play.Find("hay").GetComponent<Animator>().triggers.Single());
        Assert.NotNull(Play.Find("tut5Text"));
        play.Run("wait 3");
        Assert.Equal(2, Count("hay1(Clone)"));
        Assert.Equal(2, Obstacles.tutStage);
    }

    [Fact]
    public void LaterRunsStartWithObstaclesUnlessTheTutorialButtonIsClickedInTime()
    {
        var play = new Play("Tutorial=1");
        play.Start();
        // With Tutorial=1 the score label is up by 4.2 s and exactly one obstacle is in the
        // container.
        play.Run("wait 4.2");
        Assert.NotNull(Play.Find("scoreLabel"));
        Assert.Single(Play.Find("ObstaclesContainer").transform.Cast<Transform>());
        play = new Play("Tutorial=1");
        play.Start();
        // Clicking tutBtn at once restarts the tutorial at stage 1, while a click after 2 s leaves
        // it done at stage 0.
        Assert.Contains("[sound] click", play.Run("click tutBtn", "wait 2.3"));
        Assert.False(Obstacles.tutorialDone);
        Assert.Equal(1, Obstacles.tutStage);
        play = new Play("Tutorial=1");
        play.Start();
        play.Run("wait 2", "click tutBtn", "wait 0.5");
        Assert.True(Obstacles.tutorialDone);
        Assert.Equal(0, Obstacles.tutStage);
    }

    [Fact]
    public void JumpsFromTheGroundHigherWhenHeldAgainWhenHeldThroughLandingAndOnceInMidAirAfterTheBanana()
    {
        var play = new Play();
        play.Start();
        play.Run("wait 2.3");
        var hero = Play.Find("Tarzan").transform;
        var jumps = Play.Find("Tarzan").GetComponent<Animator>().triggers;
        // Peak runs the commands and follows the hero until it is back at y -2 or below, returning
        // the highest y seen; if the hero is already down, it returns the current y.
        float Peak(params string[] commands)
        {
            play.Run(commands);
            float top = hero.position.y;
            while (hero.position.y > -2f) { play.Run("wait 0.017"); top = System.Math.Max(top, hero.position.y); }
            return top;
        }
        // A click on the score text does not jump.
        play.Run("click score");
        Assert.Empty(jumps);
        float tap = Peak("click");
        Assert.InRange(tap, -1.9f, -1f);
        // A 0.6 s hold must peak at least 1.5 higher than a tap, and no higher than 2.
        Assert.InRange(Peak("hold space 0.6"), tap + 1.5f, 2f);
        // A hold, a release and a hold kept through the landing make two jumps, for a total of 4.
        Peak("hold up 0.1", "wait 0.1", "hold up 0.8");
        Assert.Equal(4, jumps.Count(t => t == "jump"));
        Assert.Equal(4, Play.Times(play.Printed, "[sound] jump"));
        var obstacles = Camera.main.GetComponent<Obstacles>();
        // prefabs[6] is placed on the hero's path so that the hold below picks up the banana.
        Object.Instantiate(obstacles.prefabs[6], new Vector3(-2.12f, -2.55f, 0f), Quaternion.identity);
        Assert.Contains("[sound] banana", play.Run("hold space 0.3"));
        Assert.Null(Play.Find("banana"));
        // From the 4 jumps counted so far, 6 means two more across the hold and the two mid-air
        // clicks, as the test name describes: one mid-air jump after the banana.
        play.Run("click", "click");
        Assert.Equal(6, jumps.Count(t => t == "jump"));
    }

    [Fact]
    public void TheWorldScrollsWrapsSpawnsMonkeysAndRemovesWhatLeaves()
    {
        var play = new Play("Tutorial=1");
        Indicator.levelLength = 40f;
        play.Start();
        play.Run("wait 2.1");
        // obsMax is 7 before the first obstacle and 8 after it.
        Assert.Equal(7, Obstacles.obsMax);
        float trees = Play.At("trees").x, mount3 = Play.At("mount3").x, floor = Play.At("ground").x;
        play.Run("wait 1");
        // Parallax speeds scale as 0.75 for mount3, 3.5 for trees and 5 for ground, so trees move
        // 3.5/0.75 ≈ 4.667 times as far as mount3, checked to three decimals.
        Assert.Equal(3.5f / 0.75f, (Play.At("trees").x - trees) / (Play.At("mount3").x - mount3), 3);
        Assert.Equal(5f / 0.75f, (Play.At("ground").x - floor) / (Play.At("mount3").x - mount3), 3);
        var container = Play.Find("ObstaclesContainer").transform;
        while (container.Cast<Transform>().Count() == 0) play.Run("wait 0.017");
        var first = container.Cast<Transform>().Single();
        // The first obstacle spawns within 0.1 to the left of the right edge.
        Assert.InRange(first.position.x, Obstacles.rightEdge.x - 0.1f, Obstacles.rightEdge.x);
        var obstacles = Camera.main.GetComponent<Obstacles>();
        float size = obstacles.sizes[obstacles.prefabs.ToList().FindIndex(p => p.name + "(Clone)" == first.name)];
        // spawnRate is between size/5 + 1 and size/5 + 2, for example 2 to 3 for an obstacle of
        // size 5.
        Assert.InRange(obstacles.spawnRate, size / 5f + 1f, size / 5f + 2f);
        Assert.Equal(8, Obstacles.obsMax);
        while (Play.Find("monkey(Clone)") is null) play.Survive(0.017f);
        // The monkey hangs from a vine, and its coconut comes 2.42 s to 3.4 s later.
        Assert.Equal("vine", Play.Find("monkey(Clone)").transform.parent.name);
        float spawned = Time.time;
        while (Play.Find("coconut(Clone)") is null) play.Survive(0.017f);
        Assert.InRange(Time.time - spawned, 2.42f, 3.4f);
        Assert.Contains("[sound] coconut", play.Survive(1.5f));
        Assert.Null(Play.Find("coconut(Clone)"));
        // After 20 more seconds the monkey is gone, no obstacle lies left of -40, and floor tiles
        // stay within ±18.8, so they wrap rather than drift.
        play.Survive(20f);
        Assert.Null(Play.Find("monkey(Clone)"));
        Assert.All(container.Cast<Transform>(), o => Assert.True(o.position.x > -40f));
        Assert.All(Engine.Active().Where(g => g.name == "floor"), g => Assert.InRange(g.transform.position.x, -18.8f, 18.8f));
    }

    [Fact]
    public void ScoreCountsTheDistanceWithOneRecordSignAndAchievementsTheFirstTimeEver()
    {
        var play = new Play("Tutorial=1 BestScore=40");
        Indicator.levelLength = 60f;
        play.Run("click logInOutBtn");
        play.Start();
        play.Survive(3f);
        float distance = JumpAndCollision.distanceForScore, time = Time.time;
        Assert.Null(Play.Find("recordSign(Clone)"));
        play.Survive(2f);
        // The distance grows by 7.25 per second of game time, checked to two decimals.
        Assert.Equal(7.25f, (JumpAndCollision.distanceForScore - distance) / (Time.time - time), 2);
        Assert.Equal(Mathf.Round(JumpAndCollision.distanceForScore) + "m", Play.Find("score").GetComponent<TextMesh>().text);
        // The single record sign appears only after the score passes the stored BestScore of 40.
        Assert.Equal(1, Count("recordSign(Clone)"));
        string printed = play.Survive(5f);
        Assert.Contains("[id.net] achievement unlocked: 50m", printed);
        Assert.Equal("ach1S", Play.Sprite("achievement(Clone)"));
        while (JumpAndCollision.distanceForScore < 201f) printed = play.Survive(1f);
        Assert.Contains("achievement unlocked: 200m", printed);
        // Two achievement popups on screen together are stacked with sorting orders 1 and 2.
        Assert.Equal(new[] { 1, 2 }, Engine.Active().Where(g => g.name == "achievement(Clone)").Select(g => g.GetComponent<SpriteRenderer>().sortingOrder));
        Assert.Equal(1, Count("recordSign(Clone)"));
        Assert.True(PlayerPrefs.HasKey("Ach2"));

        // With Ach1 already set, passing 50 m in 12 s prints no achievement line and shows no
        // popup.
        play = new Play("Tutorial=1 Ach1=1");
        play.Start();
        printed = play.Survive(12f);
        Assert.True(JumpAndCollision.distanceForScore > 50f);
        Assert.DoesNotContain("achievement", printed);
        Assert.Null(Play.Find("achievement(Clone)"));
    }
}
