/*
 * Covers the scene flow and HUD: the loading scene's ad and hand-off to Gameplay, rewarded-ad
 * logging, pause, restart and home, the gauges, the timed ad break, the rating prompt and death.
 * Frames steps time in 0.02 second frames, so second counts here map to frame counts, and Host.log
 * collects the lines the scripts log. Restart, home and death move GameCoins into totalCoins, and
 * the tests check the banked sum and the reset of the run's prefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SceneTests
{
    InGameUIScript hud => Scenes.hud;

    [Fact]
    public void LoadingSpawnsTheAdAtOneSecondAndLoadsGameplayAtThree()
    {
        // Load already ran one frame, so 48 more make 49 frames, 0.98 seconds, with no ad; two
        // more pass one second and log the ad once.
        Frames.Load("loading");
        Frames.Run(48);
        Assert.Equal(0, Frames.Logged("Players get coins"));
        Frames.Run(2);
        Assert.Equal(1, Frames.Logged("Players get coins"));
        Assert.Equal("loading", Host.scene);
        // Two more seconds take elapsed time past three, when Gameplay is loaded with a
        // Player-tagged object in it.
        Frames.Seconds(2);
        Assert.Equal("Gameplay", Host.scene);
        Assert.NotNull(GameObject.FindWithTag("Player"));
    }

    [Fact]
    public void RewardedAdLogsEachResultAndShowsNothingWhenNotReady()
    {
        Frames.Load("loading");
        // With the ad system not initialized PlayAd logs nothing; one frame later it is
        // initialized, and by the end the log holds three lines in order, the last two from the
        // skipped and failed results.
        Advertisement.isInitialized = false;
        var ad = new GameObject("ad").AddComponent<rewardedvideoads>();
        ad.PlayAd();
        Assert.Empty(Host.log);

        Frames.Run(1);
        Assert.True(Advertisement.isInitialized);
        Advertisement.result = ShowResult.Skipped;
        ad.PlayAd();
        Advertisement.result = ShowResult.Failed;
        ad.PlayAd();
        Assert.Equal(new[] { "Players get coins", "Player did not watch", "Player failed to lunch" }, Host.log);
    }

    [Fact]
    public void RestartAndHomeBankCoinsAndLoadTheirScene()
    {
        Frames.Load("Gameplay");
        PlayerPrefs.SetInt("GameCoins", 30);
        PlayerPrefs.SetFloat("crimeRate", 0.4f);
        hud.Pause();

        // Restart banks the 30 coins and sets time scale back to 1 from the pause; one frame later
        // the old player is destroyed and GameCoins and crimeRate are zero.
        hud.Restart();
        Assert.Equal(30, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(1, Time.timeScale);
        var oldPlayer = Scenes.player;
        Frames.Run(1);
        Assert.Equal("Gameplay", Host.scene);
        Assert.True(oldPlayer == null);
        Assert.Equal(0, PlayerPrefs.GetInt("GameCoins"));
        Assert.Equal(0, PlayerPrefs.GetFloat("crimeRate"));

        Frames.Run(1);
        PlayerPrefs.SetInt("GameCoins", 5);
        // Home adds 5 coins to the 30 already banked, giving 35, and MainMenu is loaded by the
        // next frame.
        hud.Home();
        Frames.Run(1);
        Assert.Equal("MainMenu", Host.scene);
        Assert.Equal(35, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameCoins"));
    }

    [Fact]
    public void GaugesShowLifeCrimeCoinsAndTheAvailableIcon()
    {
        Frames.Load("Gameplay");
        Scenes.player.life = 40;
        PlayerPrefs.SetFloat("crimeRate", 0.35f);
        PlayerPrefs.SetInt("GameCoins", 12);
        PlayerPrefs.SetInt("available", 2);
        Frames.Run(1);

        // Life 40 shows as fill 0.4, matching life divided by 100, while crime rate 0.35 is used
        // as the fill unchanged.
        Assert.Equal(0.4f, hud.healthbar.fillAmount, 4);
        Assert.Equal(0.35f, hud.crimeStar.fillAmount, 4);
        Assert.Equal("12", hud.coinText.text);
        // available is 2, so only the icon at index 2 is active.
        Assert.False(hud.UIgoats[0].activeSelf);
        Assert.False(hud.UIgoats[1].activeSelf);
        Assert.True(hud.UIgoats[2].activeSelf);
    }

    [Fact]
    public void PauseFreezesTimeAndHidesControlsAndResumeUndoesIt()
    {
        Frames.Load("Gameplay");
        hud.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(hud.paused.activeSelf);
        Assert.All(hud.controls, c => Assert.False(c.activeSelf));
        // Time.time must not advance over 10 frames at time scale 0.
        float before = Time.time;
        Frames.Run(10);
        Assert.Equal(before, Time.time);

        hud.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(hud.paused.activeSelf);
        Assert.All(hud.controls, c => Assert.True(c.activeSelf));
        hud.Stop();
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AdBreakComesEverySixtySecondsAndClosingRestartsTheCount()
    {
        Frames.Load("Gameplay");
        GameObject.Find("enemy").SetActive(false);
        // 2995 frames plus the one from Load come to 59.92 seconds with no break; six more frames
        // cross 60 and open it, and its ad is logged within 0.2 seconds.
        Frames.Seconds(59.9f);
        Assert.False(hud.loadings.activeSelf);
        Frames.Seconds(0.12f);
        Assert.True(hud.loadings.activeSelf);
        Assert.All(hud.controls, c => Assert.False(c.activeSelf));
        Assert.Equal(0, Frames.Logged("Players get coins"));
        Frames.Seconds(0.2f);
        Assert.Equal(1, Frames.Logged("Players get coins"));

        Frames.Seconds(30);
        hud.closeLoading();
        Assert.False(hud.loadings.activeSelf);
        Assert.All(hud.controls, c => Assert.True(c.activeSelf));
        // 59.8 seconds after closing pass with no new break, so closeLoading restarts the count.
        Frames.Seconds(59.8f);
        Assert.False(hud.loadings.activeSelf);

        // Called directly with time stopped, instloading sets time scale to 1, hides the break and
        // logs a second ad within 0.2 seconds.
        Time.timeScale = 0;
        hud.loadings.SetActive(true);
        hud.instloading();
        Assert.Equal(1, Time.timeScale);
        Assert.False(hud.loadings.activeSelf);
        Frames.Seconds(0.2f);
        Assert.Equal(2, Frames.Logged("Players get coins"));
    }

    [Fact]
    public void RatingPromptComesAfterThreeHundredSecondsUntilAccepted()
    {
        Frames.Load("Gameplay");
        // 299.9 seconds plus the first frame leave the prompt hidden; 0.2 more show it and stop
        // time.
        Frames.Seconds(299.9f);
        Assert.False(hud.ratingss.activeSelf);
        Frames.Seconds(0.2f);
        Assert.True(hud.ratingss.activeSelf);
        Assert.Equal(0, Time.timeScale);

        // cancels hides the prompt, sets time scale to 1 and tickss to 1, and the prompt returns
        // once 300 more seconds pass; oks sets tickss to 4, opens a store page and no prompt
        // follows within a second.
        hud.cancels();
        Assert.False(hud.ratingss.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("tickss"));
        Frames.Seconds(299.8f);
        Assert.False(hud.ratingss.activeSelf);
        Frames.Seconds(0.3f);
        Assert.True(hud.ratingss.activeSelf);

        hud.oks();
        Assert.Equal(4, PlayerPrefs.GetInt("tickss"));
        Assert.Contains(Host.log, l => l.StartsWith("OpenURL https://play.google.com/store/apps/details?id="));
        Assert.False(hud.ratingss.activeSelf);
        Frames.Seconds(1);
        Assert.False(hud.ratingss.activeSelf);
    }

    [Fact]
    public void DeathRunsOnceAndResetRevivesTheAnimator()
    {
        Frames.Load("Gameplay");
        PlayerPrefs.SetInt("GameCoins", 7);
        // The animator is disabled before death so that Reset can be seen turning it back on.
        Scenes.player.playerAnimator.enabled = false;
        // Life 0 ends the run within one frame: 7 coins banked, jet hidden, death animation
        // playing and canva shown, which 1.1 seconds later gives way to gameend with one ad
        // logged.
        Scenes.player.life = 0;
        Frames.Run(1);

        Assert.True(hud.lifedead);
        Assert.Equal(7, PlayerPrefs.GetInt("totalCoins"));
        Assert.False(hud.jet.activeSelf);
        Assert.True(hud.anim.GetCurrentAnimatorStateInfo(0).IsName("death"));
        Assert.True(hud.canva.activeSelf);
        Frames.Seconds(1.1f);
        Assert.False(hud.canva.activeSelf);
        Assert.True(hud.gameend.activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(1, Frames.Logged("Players get coins"));

        hud.Reset();
        Frames.Run(1);
        Assert.False(hud.gameend.activeSelf);
        Assert.True(Scenes.player.playerAnimator.enabled);
        Assert.True(hud.anim == null);

        // Home after death leaves totalCoins at 7, so the death's banking is not repeated.
        hud.Home();
        Assert.Equal(7, PlayerPrefs.GetInt("totalCoins"));
    }
}
