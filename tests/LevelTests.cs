/*
 * These tests cover the flow shared by the levels, mostly on scene 3: taps switching sides, held
 * slow motion, game over, interstitial ads, timer completion, unlock progress kept in PlayerPrefs,
 * potions, the pause and navigation buttons, the tutorial scene and the minimalist scene. Each
 * test starts from an empty-prefs launch, then loads levels, taps, sends messages and waits whole
 * frames. Some tests set prefs or statics between Start and Load, because Start wipes prefs and
 * Load does not. Complete plays a level just past its finish, so the unlock rules can be checked
 * from a chosen starting state.
 */
using System.Linq;
using GameAnalyticsSDK;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void ATapSwitchesSidesAndStartsTheLevel()
    {
        Game.Start(3);
        Assert.Equal("Start LevelStart3", GameAnalytics.events.Last());
        // The splash's red channel depends on ColorManager.colorNumber: 0.53 for 0, 0.85 for 1,
        // and 0.82 for any other value.
        Assert.Equal(ColorManager.colorNumber == 0 ? 0.53f : ColorManager.colorNumber == 1 ? 0.85f : 0.82f, Game.Get<SpriteRenderer>("Splash").color.r);
        Game.Wait(0.5f);
        // The timer holds at 15 until the first tap and is at 14.4–14.6 half a second after it.
        Assert.Equal(15, Game.Get<Slider>("TimerSlider").value);
        Assert.Equal(Quaternion.identity.z, Game.Find("LevelSetup").transform.rotation.z);

        Game.Tap();
        Assert.True(Game.Printed("sound: Switch"));
        Game.Wait(0.5f);
        Transform player = Game.Find("Player").transform;
        // The first tap sends the player out to x ≈ 2.2 and gives the light background. The second
        // brings it in to x ≈ 1.4 and gives the dark one.
        Assert.InRange(player.localPosition.x, 2.15f, 2.2f);
        Assert.InRange(Game.Get<Slider>("TimerSlider").value, 14.4f, 14.6f);
        Assert.NotEqual(0, Game.Find("LevelSetup").transform.rotation.z);
        Assert.False(Game.Find("PlayerIndicator").activeSelf);
        // The sprite index follows the colour. For example, colorNumber 1 gives ClockSprite3 here
        // and SlowMoSprite2 after the second tap.
        Assert.Equal("ClockSprite" + (2 * ColorManager.colorNumber + 1), Game.Get<Image>("ClockTimer").sprite.name);
        Assert.Equal("DoodleBlack", Game.Get<SpriteRenderer>("Doodle").sprite.name);
        Assert.True(Game.Get<Camera>("MainCamera").backgroundColor.r > 0.9f);
        Assert.True(Game.Get<SpriteRenderer>("OutsideDecor").color.a < 0.1f);

        Game.Tap();
        Game.Wait(0.5f);
        Assert.InRange(player.localPosition.x, 1.4f, 1.45f);
        Assert.Equal("SlowMoSprite" + 2 * ColorManager.colorNumber, Game.Get<Image>("SlowMoTimer").sprite.name);
        Assert.True(Game.Get<Camera>("MainCamera").backgroundColor.r < 0.2f);
        Assert.True(Game.Get<SpriteRenderer>("InsideDecor").color.a < 0.1f);
    }

    [Fact]
    public void HoldingSlowsTimeUntilReleaseAndAnEmptyBarStopsIt()
    {
        Game.Start(3);
        Game.Send("GameController", "MouseButtonDown");
        Game.Wait(0.5f);
        Assert.Equal(0.2f, Time.timeScale);
        // Half a second of holding drains the bar below 2.9/3 and slows time to 0.2.
        Assert.True(Game.Get<Image>("SlowMoBar").fillAmount < 2.9f / 3);
        Game.Send("GameController", "MouseButtonUp");
        Assert.Equal(1, Time.timeScale);

        // With the bar emptied and 3 frames let pass, a new hold leaves time at 1.
        TimerController.levelSlowMoTime = 0;
        Game.Wait(0.05f);
        Game.Send("GameController", "MouseButtonDown");
        Game.Wait(0.5f);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(3, "Enemy")]
    [InlineData(10, "Missile")]
    public void AnEnemyOrMissileEndsTheGame(int level, string enemy)
    {
        Game.Start(level);
        Game.Tap();
        Game.Wait(2.1f);
        // The panel opens between 0.45 s and 0.55 s after the hit.
        Game.Send("Player", "OnTriggerEnter2D", enemy);
        Assert.True(PlayerController.isGameOver);
        Assert.True(Game.Printed("sound: Boo"));
        Assert.True(Game.Printed("camera shake 4"));
        Assert.True(Game.Get<ParticleSystem>("GameOverParticles").isPlaying);
        Assert.False(Game.Get<SpriteRenderer>("PlayerSprite").enabled);
        Game.Wait(0.45f);
        Assert.False(Game.Find("GameOverPanel").activeSelf);
        Game.Wait(0.1f);
        Assert.True(Game.Find("GameOverPanel").activeSelf);
    }

    [Fact]
    public void AnAdShowsEveryFourthGameOver()
    {
        Game.Start(3);
        for (int i = 1; i <= 8; i++)
        {
            Game.Tap();
            Game.Send("Player", "OnTriggerEnter2D", "Enemy");
            Game.Wait(0.6f);
            Game.Send("GameOverPanel", "ShowGameOverAd");
            Assert.Equal(i % 4 == 0, Game.Printed("ad: video"));
            // Reloading keeps the ad count, and Load clears the printed lines. Only rounds 4 and 8
            // print an ad.
            Game.Load(3);
        }
    }

    [Fact]
    public void WhenTheTimerRunsOutTheLevelIsComplete()
    {
        Game.Start(3);
        Game.Tap();
        // Completion falls between 14.45 s and 14.55 s after the tap. From empty prefs, completing
        // level 3 sets LevelsUnlocked to 3 and writes exactly one UnlockButton key.
        Game.Wait(14.45f);
        Assert.False(TimerController.isLevelComplete);
        Game.Wait(0.1f);
        Assert.True(TimerController.isLevelComplete);
        Assert.False(Game.Get<SpriteRenderer>("PlayerSprite").enabled);
        Assert.True(Game.Get<ParticleSystem>("Balloons").isPlaying);
        Assert.True(Game.Printed("sound: Cheer"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.True(Game.Find("NewItemUnlocked").activeSelf);
        Assert.Single(Host.Prefs.Keys, key => key.StartsWith("UnlockButton"));

        // The complete panel opens between 1.4 s and 1.5 s after the finish.
        Game.Wait(1.4f);
        Assert.False(Game.Find("LevelCompletePanel").activeSelf);
        Game.Wait(0.1f);
        Assert.True(Game.Find("LevelCompletePanel").activeSelf);
        Game.Send("LevelCompletePanel", "CompleteGAScoreEvent");
        Assert.Equal("Complete LevelStart3", GameAnalytics.events.Last());
    }

    /// <summary>
    /// 14.6 s is just past the completion boundary measured above.
    /// </summary>
    static void Complete(int level)
    {
        Game.Load(level);
        Game.Tap();
        Game.Wait(14.6f);
    }

    [Fact]
    public void UnlockedLevelsNeverGoBackAndStopAt49()
    {
        Game.Start();
        // A higher saved value is kept, so completing 3 leaves it at 10. Completing 50 caps the
        // value at 49.
        PlayerPrefs.SetInt("LevelsUnlocked", 10);
        Complete(3);
        Assert.Equal(10, PlayerPrefs.GetInt("LevelsUnlocked"));
        Complete(50);
        Assert.Equal(49, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void ACharacterIsUnlockedOnlyTheFirstTimeALevelIsComplete()
    {
        Game.Start();
        // ThisLevel3 set to 1 marks the level as done before, so completing it unlocks nothing.
        PlayerPrefs.SetInt("ThisLevel3", 1);
        Complete(3);
        Assert.False(Game.Find("NewItemUnlocked").activeSelf);
        Assert.DoesNotContain(Host.Prefs.Keys, key => key.StartsWith("UnlockButton"));
    }

    [Fact]
    public void TheCharacterUnlockedIsOneStillLocked()
    {
        Game.Start();
        // Rounds use locked = 0, 7, 14 and 21. ThisLevel3 is reset each round, so every completion
        // may unlock, and the one locked character is the one unlocked. After round 21 all 22 are
        // unlocked, so the last completion shows no new item.
        for (int locked = 0; locked < 22; locked += 7)
        {
            for (int i = 0; i < 22; i++)
            {
                PlayerPrefs.SetInt("UnlockButton" + i, i == locked ? 0 : 1);
            }
            PlayerPrefs.SetInt("ThisLevel3", 0);
            Complete(3);
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockButton" + locked));
        }
        PlayerPrefs.SetInt("ThisLevel3", 0);
        Complete(3);
        Assert.False(Game.Find("NewItemUnlocked").activeSelf);
    }

    [Fact]
    public void APotionCountsOnce()
    {
        Game.Start(3);
        // A second pickup of the same potion adds nothing.
        Game.Send("Player", "OnTriggerEnter2D", "Potion");
        Game.Send("Player", "OnTriggerEnter2D", "Potion");
        Assert.Equal(1, PlayerPrefs.GetInt("Collectible"));
        Assert.True(Game.Printed("sound: PotionSound"));
        Assert.True(Game.Get<ParticleSystem>("PotionParticles").isPlaying);
        Assert.False(Game.Get<ParticleSystem>("PotionGlow").isPlaying);
    }

    [Fact]
    public void LevelButtonsPauseResumeRestartAndMoveOn()
    {
        Game.Start(3);
        // Pausing stops time and resuming restores it. Escape is read during a frame, so 3 frames
        // pass before the panel check.
        Game.Send("Buttons", "_PauseButton");
        Assert.True(Game.Find("PausePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Game.Send("Buttons", "_ResumeButton");
        Assert.False(Game.Find("PausePanel").activeSelf);
        Assert.Equal(1, Time.timeScale);

        Game.Send("Buttons", "_LevelSelectionPanelButton");
        Assert.True(Game.Find("LevelSelectPanel").activeSelf);
        Assert.False(Game.Find("LoadingScreen").activeSelf);
        Host.PressKey(KeyCode.Escape);
        Game.Wait(0.05f);
        Assert.False(Game.Find("LevelSelectPanel").activeSelf);

        Game.Tap();
        // A restart reloads scene 3 with hasGameStarted false, and Next goes to scene 4.
        Game.Send("Buttons", "_RestartButton");
        Game.Wait(0.05f);
        Assert.Equal(3, Game.Scene);
        Assert.False(GameController.hasGameStarted);
        Game.Send("Buttons", "_NextLevelButton");
        Game.Wait(0.05f);
        Assert.Equal(4, Game.Scene);
    }

    [Fact]
    public void TheTutorialPausesForItsInstructionsAndHidesItsHintsAtTheEnd()
    {
        Game.Start(1);
        Assert.True(Game.Find("MiniTutorialPanel").activeSelf);
        Game.Send("EnemyIntro", "CloseIntroPanel");
        Assert.False(Game.Find("EnemyIntroPanel").activeSelf);
        Game.Tap();
        // The timer instructions open between 2.4 s and 2.55 s and stop time. Closing them
        // restores it, and by 12.5 s later the level is complete with the tutorial hints hidden.
        Game.Wait(2.4f);
        Assert.False(Game.Find("TimerInstructionsPanel").activeSelf);
        Game.Wait(0.15f);
        Assert.True(Game.Find("TimerInstructionsPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Game.Wait(1);
        Game.Send("Instructions", "CloseTimerInstructionsPanel");
        Assert.Equal(1, Time.timeScale);

        Game.Wait(12.5f);
        Assert.True(TimerController.isLevelComplete);
        Assert.False(Game.Find("MiniTutorialPanel").activeSelf);
        Assert.False(Game.Find("TapToSwitchText").activeSelf);
    }

    [Fact]
    public void TheMinimalistLevelMovesAlongTheVerticesInOneTheme()
    {
        Game.Start();
        // Each of 20 loads takes the theme as the pause sprite's name without "Pause". The track
        // shadow and background must use the same prefix.
        for (int i = 0; i < 20; i++)
        {
            Game.Load(Scenes.Minimalist);
            string theme = Game.Get<Image>("PauseButton").sprite.name.Replace("Pause", "");
            Assert.Equal(theme + "TrackShadow", Game.Get<SpriteRenderer>("TrackShadow").sprite.name);
            Assert.Equal(theme + "Bg0", Game.Get<SpriteRenderer>("Bg0").sprite.name);
        }
        Transform holder = Game.Find("PlayerHolder").transform;
        // The holder moves along the diagonal first (x = y ≈ 1.4 at 1 s), reaches x = 2 by 2 s,
        // and is at y = 2 with x near 0 by 8.4 s.
        Game.Wait(1);
        Assert.Equal(holder.position.x, holder.position.y, 3);
        Assert.InRange(holder.position.x, 1.3f, 1.5f);
        Game.Wait(1);
        Assert.Equal(2, holder.position.x, 3);
        Assert.InRange(holder.position.y, 0.5f, 1.5f);
        Game.Wait(6.4f);
        Assert.Equal(2, holder.position.y, 3);
        Assert.InRange(holder.position.x, -0.5f, 0.5f);
    }
}
