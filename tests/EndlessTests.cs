/*
 * These tests drive the endless scene through the Game helpers. Each run starts from Game.Start or
 * Game.Load, sends trigger and button messages by object name, advances 1/60 s frames, then checks
 * transforms, UI texts, statics, PlayerPrefs, printed lines and recorded analytics events.
 * SpawnEnemy and GameOver build on the scene's trigger messages, so later steps can create enemies
 * and end a run. Statics such as the ad counter, the high score and the slow-motion bar are set by
 * one step and read by a later one, so the order of calls inside each test matters.
 */
using System.Linq;
using GameAnalyticsSDK;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class EndlessTests
{
    /// <summary>
    /// A TopCollider entering Wave0Enemies spawns one enemy. The newest clone is then taken from
    /// the end of Host.Objects, skipping wave segments (names starting with "Wave") and the trail
    /// clone.
    /// </summary>
    static GameObject SpawnEnemy()
    {
        Game.Send("Wave0Enemies", "OnTriggerEnter2D", "TopCollider");
        return Host.Objects.Last(obj => obj.name.EndsWith("(Clone)") && obj.name.StartsWith("Wave") == false && obj.name != "Trail0(Clone)");
    }

    /// <summary>
    /// Game.Send turns the collider's name back into an object, so the player is hit by the child
    /// collider of a freshly spawned enemy. The run first gets 2 s of play.
    /// </summary>
    static void GameOver()
    {
        Game.Wait(2);
        Game.Send("Player", "OnTriggerEnter2D", SpawnEnemy().transform.GetComponentInChildren<Collider2D>().name);
    }

    [Fact]
    public void TheRunClimbsTheSineWaveAndRecyclesItsSegments()
    {
        // Loading the endless scene records the "Start EndlessStart" progression event.
        Game.Start(Scenes.Endless);
        Assert.Equal("Start EndlessStart", GameAnalytics.events.Last());
        Game.Tap("EndlessGame");
        // Wait(2) is 120 frames. By then the holder has climbed to y ≈ 4, the camera trails it by
        // at most 0.1, and the score reads 2.
        Game.Wait(2);
        Transform holder = Game.Find("PlayerHolder").transform;
        Assert.InRange(holder.position.y, 3.9f, 4.1f);
        Assert.Equal(0.6f, Game.Find("Player").transform.localPosition.x, 2);
        Assert.InRange(Game.Find("MainCamera").transform.position.y, holder.position.y - 0.1f, holder.position.y);
        Assert.Equal("2", Game.Get<TMP_Text>("ScoreText").text);
        Assert.True(Game.Get<Animator>("BgPattern").triggers.ContainsKey("Start"));
        Assert.Equal(5.68f + 13.685f, Game.Find("Wave0(Clone)").transform.position.y, 3);

        // Every spawn lands exactly on the Wave0Enemies marker, and each kind is one of the listed
        // clones.
        GameObject enemy = SpawnEnemy();
        Assert.Contains(enemy.name, new[] { "Blob(Clone)", "Spike(Clone)" });
        Assert.True(enemy.transform.position == Game.Find("Wave0Enemies").transform.position);
        Game.Send("Wave0Potion", "OnTriggerEnter2D", "TopCollider");
        Assert.NotNull(Game.Find("EndlessPotion(Clone)"));

        // The BottomCollider leaving Wave0Bottom removes that segment within 0.05 s, which is 3
        // frames.
        Game.Send("Wave0Bottom", "OnTriggerEnter2D", "BottomCollider");
        Game.Wait(0.05f);
        Assert.Null(Game.Find("Wave0(Clone)"));
        Game.Wait(3);
        // About 5.05 s of run in total gives a distance of 10.
        Assert.Equal("10", Game.Get<TMP_Text>("DistanceText").text);
    }

    /// <summary>
    /// Each row sets a score and expects the number of enemy kinds on offer. For example, a score
    /// of 16 gives 4 kinds, and 31 gives 5.
    /// </summary>
    [Theory]
    [InlineData(6, 2)]
    [InlineData(7, 3)]
    [InlineData(16, 4)]
    [InlineData(31, 5)]
    [InlineData(41, 6)]
    public void MoreEnemyKindsComeAsTheScoreGrows(float score, int kinds)
    {
        Game.Start(Scenes.Endless);
        EndlessScoreController.currentScore = score;
        Game.Send("Wave0Enemies", "OnTriggerEnter2D", "BottomCollider");
        Assert.Equal(kinds, SpawnEnemiesOnSineWave.enemyCallNumber);
    }

    [Fact]
    public void MummiesAndArmsMove()
    {
        Game.Start(Scenes.Endless);
        EndlessScoreController.currentScore = 20;
        // Spawning goes on for up to 40 tries, until both a mummy and an arm monster exist. If
        // either is still missing, the lookups below get null and the test fails there.
        for (int i = 0; i < 40 && (Game.Find("Mummy(Clone)") == null || Game.Find("ArmMonster(Clone)") == null); i++)
        {
            SpawnEnemy();
        }
        Game.Tap("EndlessGame");
        Game.Wait(2);
        Assert.Equal(0.6f, Game.Find("MummyBody").transform.localPosition.y, 2);
        Assert.NotEqual(0, Game.Find("ArmMonster(Clone)").transform.localRotation.z);
    }

    /// <summary>
    /// Wait(0.95f) is 57 frames, during which the bar stays unchanged. The next 12 frames (1.15 s
    /// after release) show it refilling.
    /// </summary>
    [Fact]
    public void HoldingSlowsTheRunAndTheBarRefillsAfterASecond()
    {
        Game.Start(Scenes.Endless);
        Game.Send("EndlessGame", "MouseButtonDown");
        Game.Wait(0.5f);
        Assert.Equal(0.2f, Time.timeScale);
        Game.Send("EndlessGame", "MouseButtonUp");
        Assert.Equal(1, Time.timeScale);
        float drained = EndlessTimerController.levelSlowMoTime;
        Assert.True(drained < 3);
        Game.Wait(0.95f);
        Assert.Equal(drained, EndlessTimerController.levelSlowMoTime);
        Game.Wait(0.2f);
        Assert.True(EndlessTimerController.levelSlowMoTime > drained);

        // Dying while holding: the game stays stopped, and the release still counts after a revive.
        Game.Send("EndlessGame", "MouseButtonDown");
        GameOver();
        Game.Wait(0.05f);
        // A death during a hold leaves time stopped at 0, not at the slow-motion 0.2.
        Assert.Equal(0, Time.timeScale);
        Game.Send("EndlessGame", "MouseButtonUp");
        // The ad stub reports Finished by default, so this revive succeeds.
        Game.Send("Player", "ReviveButton");
        Game.Wait(0.5f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void APotionCountsInTheRunToo()
    {
        Game.Start(Scenes.Endless);
        // The potion is collected after 1.1 s of play. Its clone is gone 3.1 s later.
        Game.Wait(1.1f);
        Game.Send("Wave0Potion", "OnTriggerEnter2D", "TopCollider");
        Game.Send("Player", "OnTriggerEnter2D", "EndlessPotion(Clone)");
        Assert.Equal(1, PlayerPrefs.GetInt("Collectible"));
        Assert.True(Game.Printed("sound: PotionSound"));
        Game.Wait(3.1f);
        Assert.Null(Game.Find("EndlessPotion(Clone)"));
    }

    [Fact]
    public void GameOverStopsTimeAndSavesTheHighscore()
    {
        // Start deletes every pref, so the old high score of 1 is saved after Start and before the
        // endless scene loads.
        Game.Start();
        PlayerPrefs.SetInt("EndlessHighscore", 1);
        Game.Load(Scenes.Endless);
        GameOver();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.Printed("sound: Boo"));
        Assert.True(Game.Printed("camera shake 4"));
        Assert.False(Game.Find("GameOverPanel").activeSelf);
        // Only the GameOverTrigger message opens the panel, not time passing.
        Game.Send("GameOverTrigger", "GameOverTrigger");
        Assert.True(Game.Find("GameOverPanel").activeSelf);
        Game.Send("GameOverTrigger", "EndlessGameOverGameAnalyticsEvent");
        // The analytics score is the 2 earned during GameOver's 2 s of play.
        Assert.Equal("Complete EndlessStart score 2", GameAnalytics.events.Last());

        Game.Wait(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("EndlessHighscore"));
        Assert.Equal("2", Game.Get<TMP_Text>("HighscoreText").text);
        Assert.True(Game.Find("NewHighscorePanel").activeSelf);
        Game.Send("NewHighscorePanel", "PlayNewHighscoreSound");
        Assert.True(Game.Printed("sound: NewHighscore"));
        Game.Tap("EndlessGame");
        // A tap after game over leaves the endless side unchanged.
        Assert.False(EndlessGameController.lerpToSelectedSide);
    }

    [Fact]
    public void AnAdShowsEveryFifthEndlessGameOver()
    {
        // Load clears the printed lines but not the ad count. Rounds 5 and 10 therefore print an
        // ad, and the other rounds print none.
        Game.Start();
        for (int i = 1; i <= 10; i++)
        {
            Game.Load(Scenes.Endless);
            GameOver();
            Game.Send("GameOverTrigger", "GameOverTrigger");
            Game.Send("GameOverPanel", "ShowGameOverAd");
            Assert.Equal(i % 5 == 0, Game.Printed("ad: video"));
        }
    }

    [Theory]
    [InlineData(ShowResult.Finished)]
    [InlineData(ShowResult.Failed)]
    [InlineData(ShowResult.Skipped)]
    public void ARevivingVideoResumesOnlyWhenWatched(ShowResult result)
    {
        Game.Start(Scenes.Endless);
        GameOver();
        Game.Send("GameOverTrigger", "GameOverTrigger");
        // The stub uses this result for the next Show only, then resets it to Finished. Only
        // Finished revives the player, only Failed shows CheckNetwork, and time stays at 0 unless
        // the player is revived.
        Advertisement.nextResult = result;
        Game.Send("Player", "ReviveButton");
        bool revived = result == ShowResult.Finished;
        Assert.Equal(!revived, EndlessPlayerController.isGameOver);
        Assert.Equal(!revived, Game.Find("GameOverPanel").activeSelf);
        Assert.Equal(result == ShowResult.Failed, Game.Find("CheckNetwork").activeSelf);
        Assert.Equal(revived ? 1 : 0, Time.timeScale);
        if (revived)
        {
            Assert.True(Game.Printed("music: BgMusic plays"));
            Assert.True(Game.Get<Animator>("Player").triggers.ContainsKey("StartBlinking"));
            // After the revive, the player's collider stays off at 1.9 s and is back on by 2.1 s.
            Game.Wait(1.9f);
            Assert.False(Game.Get<Collider2D>("Player").enabled);
            Game.Wait(0.2f);
            Assert.True(Game.Get<Collider2D>("Player").enabled);
        }
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void EndlessButtonsRestartAndGoHomeWithTheSoundSetting(int audio, bool click)
    {
        Game.Start();
        // Scene 3 is first loaded with the opposite Audio value. A setting left over from that
        // scene would then make the click check fail. The click sound plays only when Audio is 0.
        PlayerPrefs.SetInt("Audio", 1 - audio);
        Game.Load(3);
        PlayerPrefs.SetInt("Audio", audio);
        Game.Load(Scenes.Endless);
        Game.Send("EndlessButtons", "RestartButton");
        Assert.Equal(click, Game.Printed("sound: ButtonClick"));
        Game.Wait(0.05f);
        Assert.True(Game.Printed("scene 51 loaded"));
        Game.Send("EndlessButtons", "HomeButton");
        Game.Wait(0.05f);
        Assert.Equal(0, Game.Scene);
    }
}
