/*
 * Tests the main menu by driving the game through Play, which restores the scripts' static fields,
 * seeds Random and starts the program with its own prefs file and the nickname "tester". Each test
 * creates a fresh Play, sends click, wait and hold commands, and checks both the lines the game
 * printed and the state of named scene objects. Play.Start clicks play, waits and clicks again,
 * which takes the game from the menu into play.
 */
using UnityEngine;
using Xunit;

// The main menu: play, help, credits, mute buttons, sign-in, leaderboard, achievements, links.
public class MenuTests
{
    [Fact]
    public void PlayRunsTheCinematicAndTheNextClickSwitchesToTheLoadedGame()
    {
        var play = new Play();
        Assert.Contains("[sound] click", play.Run("click playBtn1", "wait 0.4"));
        // Once the play cinematic has started, every listed menu element's Animator runs at speed
        // 1.
        foreach (var name in new[] { "helpBtn1", "playBtn1", "creditsBtn1", "logo", "sfxMuteBtn", "musicMuteBtn", "Leaderboards", "moreGamesBtn", "Achievements" })
            Assert.Equal(1f, Play.Find(name).GetComponent<Animator>().speed);
        // A click during the cinematic must not load a scene, so loadedScene is still 0
        // afterwards.
        play.Run("click");
        Assert.Equal(0, Engine.loadedScene);
        string printed = play.Run("wait 1.1");
        Assert.Equal(2, Play.Times(printed, "[sound] swoosh"));
        // The fade's "go" must be the first trigger its Animator received.
        Assert.Equal("go", Play.Find("fadeSprite").GetComponent<Animator>().triggers[0]);
        Assert.Equal(1f, Play.Find("cin2").GetComponent<Animator>().speed);
        // Only the click that comes after the cinematic prints the switch to scene 1.
        Assert.Contains("[scene] 1", play.Run("click"));
    }

    [Fact]
    public void HelpCreditsAndBackSlideTheMenu()
    {
        var play = new Play();
        Assert.Contains("[sound] click", play.Run("click helpBtn1", "wait 0.5"));
        Assert.Equal("helpN", Play.Sprite("helpBtn1"));
        // After 0.5 s the menu is still moving between 0 and -18. After a total of 1.1 s it stops
        // at -18.
        Assert.InRange(Play.At("menu").x, -17f, -1f);
        play.Run("wait 0.6");
        Assert.Equal(-18f, Play.At("menu").x);
        Assert.Contains("[sound] click", play.Run("click backBtn1", "wait 1.1"));
        Assert.Equal(0f, Play.At("menu").x);
        play.Run("click creditsBtn1", "wait 1.1");
        // Credits slides the menu the other way, to +18.
        Assert.Equal(18f, Play.At("menu").x);
    }

    [Fact]
    public void MuteButtonsSilenceEffectsAndMusicIntoTheGame()
    {
        var play = new Play();
        play.Run("click sfxMuteBtn");
        Assert.Equal("sfxMuteBtnC", Play.Sprite("sfxMuteBtn"));
        Assert.Equal(0f, JumpAndCollision.volume);
        Assert.Contains("[music] pause", play.Run("click musicMuteBtn"));
        // This runs through the cinematic and then waits 2.5 s in the game before clicking. A
        // "[sound]" line here would mean the effects mute did not carry into the game.
        string printed = play.Start() + play.Run("wait 2.5", "click");
        Assert.Contains("[music] pause", printed);
        Assert.DoesNotContain("[sound]", printed);
        Assert.Equal("sfxMuteBtnC", Play.Sprite("sfxMuteBtn"));
        Assert.Equal("musicMuteBtnC", Play.Sprite("musicMuteBtn"));
        Assert.Contains("[music] play", play.Run("click sfxMuteBtn", "click musicMuteBtn"));
        // After both buttons are unmuted, a jump plays its sound again.
        Assert.Contains("[sound] jump", play.Run("wait 1", "click"));
    }

    [Fact]
    public void SignInIsInitialisedOnceAndTheButtonSignsInAndOut()
    {
        var play = new Play();
        // The constructor has already started the program, so the failed autologin is already in
        // Printed.
        Assert.Contains("[error] Autologin failed", play.Printed);
        Assert.Contains("signed in as tester", play.Run("click logInOutBtn"));
        Assert.Equal("logOut", Play.Sprite("logInOutBtn"));
        play.Start();
        Assert.Contains("Auto login success. Nickname tester", play.Run("click menuSmallBtn", "click yes"));
        // Even after going back to the menu, "initialised" appears on only one line of the whole
        // output.
        Assert.Single(play.Printed.Split('\n'), line => line.Contains("initialised"));
        Assert.Contains("signed out tester", play.Run("click logInOutBtn"));
        Assert.Equal("logIn", Play.Sprite("logInOutBtn"));
    }

    [Fact]
    public void LeaderboardAndAchievementsShowWhatWasPosted()
    {
        // The spaces become line breaks, so the prefs file holds two entries.
        var play = new Play("Tutorial=1 Died=9");
        play.Run("click logInOutBtn");
        play.Start();
        play.Run("wait 9");
        // The leaderboard is expected to show the rounded distance reached after 9 s without
        // jumping.
        float score = Mathf.Round(JumpAndCollision.distanceForScore);
        play.Run("click menuBtn");
        Assert.Contains("[id.net] leaderboard: tester " + score, play.Run("click Leaderboards"));
        Assert.Contains("achievements of tester: Not giving up", play.Run("click Achievements"));
    }

    [Fact]
    public void PortalLinksReachTheSdkAndMoreGamesHidesOnPortalPages()
    {
        // The "--url" option gives the game the address of the page it runs on.
        var play = new Play("", "--url", "https://games.example.org/jungle");
        Assert.Contains("[id.net] link: y8 logo, for Jungle Rescue", play.Run("click y8_logo"));
        Assert.Contains("[id.net] link: id.net logo", play.Run("click id.net_logo"));
        Assert.Contains("[id.net] link: more games, for Jungle Rescue", play.Run("click moreGamesBtn"));
        Assert.Contains("[open] https://www.facebook.com/pritemex", play.Run("click pritemex_logo"));
        play = new Play("", "--url", "https://www.y8.com/games/jungle");
        // On a y8.com address, the more-games button is hidden and clicking it prints nothing
        // about more games.
        Assert.False(Play.Find("moreGamesBtn").GetComponent<SpriteRenderer>().enabled);
        Assert.DoesNotContain("more games", play.Run("click moreGamesBtn"));
    }
}
