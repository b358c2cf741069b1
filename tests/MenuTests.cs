/*
 * Tests for the menu scenes that drive them through the Game harness: they send messages to named
 * objects, load scenes, wait, and then check panels, PlayerPrefs and printed output. Every test
 * begins with Game.Start. PlayerPrefs values are set before the send or load that reads them. Host
 * supplies the key presses and the stored preferences.
 */
using GameAnalyticsSDK;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchShowsThePrivacyPanelOnceAndStartsTheServices()
    {
        // On first launch the test expects the privacy panel to be visible, ads and analytics to
        // be initialized, and the frame rate to be capped at 60.
        Game.Start();
        Assert.True(Game.Find("PrivacyPanel").activeSelf);
        Assert.True(Advertisement.isInitialized);
        Assert.True(Game.Printed("analytics initialized"));
        Assert.Equal(60, Application.targetFrameRate);

        // The policy button opens the policy URL and also dismisses the panel.
        Game.Send("PrivacyPolicy", "PrivacyPolicyButton");
        Assert.True(Game.Printed("open URL https://www.freeprivacypolicy.com/"));
        Assert.False(Game.Find("PrivacyPanel").activeSelf);

        // Reloading scene 0 must not bring the dismissed panel back, and pressing Agree afterwards
        // keeps it hidden.
        Game.Load(0);
        Assert.False(Game.Find("PrivacyPanel").activeSelf);
        Game.Send("PrivacyPolicy", "AgreeButton");
        Assert.False(Game.Find("PrivacyPanel").activeSelf);
    }

    /// <summary>
    /// Each row gives the menu button, the panel it opens and that panel's close button. The play
    /// row passes null, so its close-button half is skipped.
    /// </summary>
    [Theory]
    [InlineData("_PlayButton", "LevelSelectionPanel", null)]
    [InlineData("_SettingsButton", "SettingsPanel", "_CloseSettingsButton")]
    [InlineData("_UnlockButton", "UnlockPanel", "_CloseUnlockPanelButton")]
    public void MenuPanelsOpenAndCloseByButtonAndEscape(string open, string panel, string close)
    {
        Game.Start();
        // The count is set before scene 0 reloads so the label picks it up: 7 potions show as "7".
        PlayerPrefs.SetInt("Collectible", 7);
        Game.Load(0);
        Assert.Equal("7", Game.Get<TMP_Text>("PotionCount").text);

        Game.Send("MainMenu", open);
        Assert.True(Game.Find(panel).activeSelf);
        Host.PressKey(KeyCode.Escape);
        // The short wait lets the Escape press be handled before the panel is checked.
        Game.Wait(0.05f);
        Assert.False(Game.Find(panel).activeSelf);

        if (close != null)
        {
            Game.Send("MainMenu", open);
            Game.Send("MainMenu", close);
            Assert.False(Game.Find(panel).activeSelf);
        }
    }

    [Fact]
    public void LevelSelectionUnlocksScrollsAndLoadsTheChosenLevel()
    {
        Game.Start();
        // With 20 levels unlocked, button 21 is playable and button 22 is not, so one level beyond
        // the count stays open.
        PlayerPrefs.SetInt("LevelsUnlocked", 20);
        Game.Send("MainMenu", "_PlayButton");
        Game.Wait(2);
        Assert.True(Game.Get<Button>("Level21Button").interactable);
        Assert.False(Game.Get<Button>("Level22Button").interactable);
        // After the two-second wait the list has scrolled, so button 21 sits between y 860 and
        // 1060.
        Assert.InRange(Game.Find("Level21Button").transform.position.y, 860f, 1060f);

        Game.Send("Loading", "LoadScene", 21);
        Assert.True(Game.Find("LoadingScreen").activeSelf);
        // The loading screen appears at once, but the scene only changes to 21 after a frame
        // passes.
        Assert.Equal(0, Game.Scene);
        Game.Wait(0.05f);
        Assert.Equal(21, Game.Scene);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void TheSoundSettingDecidesTheClick(int audio, bool click)
    {
        Game.Start();
        PlayerPrefs.SetInt("Audio", audio);
        Game.Send("MainMenu", "_PlayButton");
        Game.Send("Loading", "LoadScene", 2);
        Assert.Equal(click, Game.Printed("sound: ButtonClick"));
    }

    [Fact]
    public void SettingsToggleSoundResetAndLinks()
    {
        Game.Start();
        Game.Send("MainMenu", "_SettingsButton");
        Game.Send("SettingsPanel", "_SoundButton");
        // Each press flips the stored value between 0 and 1 and swaps the button sprite to match.
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("AudioOff", Game.Get<Image>("AudioButton").sprite.name);
        Game.Send("SettingsPanel", "_SoundButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
        Assert.Equal("AudioOn", Game.Get<Image>("AudioButton").sprite.name);

        PlayerPrefs.SetInt("Collectible", 3);
        Game.Send("SettingsPanel", "_ResetButton");
        Assert.True(Game.Find("ResetBox").activeSelf);
        // Cancelling the confirmation keeps the 3 potions, while confirming zeroes them and leaves
        // no stored preferences at all.
        Game.Send("SettingsPanel", "_CloseResetConfirmationBoxButton");
        Assert.False(Game.Find("ResetBox").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Collectible"));
        Game.Send("SettingsPanel", "_ResetButton");
        Game.Send("SettingsPanel", "_ConfirmResetButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Collectible"));
        Assert.Empty(Host.Prefs);

        Game.Send("SettingsPanel", "_AboutButton");
        Assert.True(Game.Find("AboutPanel").activeSelf);
        Game.Send("SettingsPanel", "_InstagramButton");
        Assert.True(Game.Printed("open URL instagram://user?username=example.studio"));
    }

    [Fact]
    public void ACharacterUnlocksForFivePotionsAndTheSelectedOneIsPlayed()
    {
        Game.Start();
        // Unlocking costs five potions, so 6 leaves 1. Index 3 is chosen first, then the named
        // cover is hidden.
        PlayerPrefs.SetInt("Collectible", 6);
        Game.Send("MainMenu", "_UnlockButton");
        Game.Send("UnlockPanel", "UnlockButtonPlayerPrefs", 3);
        Game.Send("UnlockPanel", "UnlockWithPotions", "Cover3");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockButton3"));
        Assert.Equal(1, PlayerPrefs.GetInt("Collectible"));
        Assert.False(Game.Find("Cover3").activeSelf);

        Game.Send("UnlockPanel", "SelectCharacterButton", 4);
        Game.Wait(0.05f);
        // The selected character's highlight is fully opaque and the others drop to 0.2. Level
        // scene 1 then uses that sprite and spawns its trail.
        Assert.Equal(1, Game.Get<Image>("Character4Highlight").color.a);
        Assert.Equal(0.2f, Game.Get<Image>("Character0Highlight").color.a);

        Game.Load(1);
        Assert.Equal("Character4", Game.Get<SpriteRenderer>("PlayerSprite").sprite.name);
        Assert.NotNull(Game.Find("Trail4(Clone)"));
    }

    [Fact]
    public void TooFewPotionsUnlockNothing()
    {
        Game.Start();
        // With 4 potions, fewer than five, nothing unlocks, and reopening the panel still shows
        // the cover.
        PlayerPrefs.SetInt("Collectible", 4);
        Game.Send("MainMenu", "_UnlockButton");
        Game.Send("UnlockPanel", "UnlockButtonPlayerPrefs", 3);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockButton3"));

        Game.Send("MainMenu", "_CloseUnlockPanelButton");
        Game.Send("MainMenu", "_UnlockButton");
        Assert.True(Game.Find("Cover3").activeSelf);
    }
}
