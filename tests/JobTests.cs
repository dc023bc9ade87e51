/*
 * Runs each job end to end through Game's scaffold. Every test boots afresh, drives screens with
 * Game.Do steps, then checks PlayerPrefs, the loaded level name, screen fields and the captured
 * console log. Purchases fail unless UnityPurchasing.PayNextPurchase is called just before, and
 * ads finish unless Advertisement.skipNext is set.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

// engine state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// one test a job of ../shared/JOBS.md, through the screens the example builds, then the branches they rest on
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own writer and sees only
    /// its own output.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        Console.SetOut(log);
        Game.Boot();
    }

    static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// Matches the tail of Purchaser's failure log, since Boot ends every product id with "product"
    /// and its index.
    /// </summary>
    static string Product(int index) => "product" + index + " failed";

    [Fact]
    public void LevelSelectionOpensOnTheFurthestUnlockedLevel()
    {
        Game.Do("unlockLevels=3", "LevelSelection1");
        var select = (LevelSelection1)Game.screen;
        Assert.Equal(3, LevelSelection1.level);
        // Open places level k at 0.5 + 0.3k, so level 3 sitting at 0.5 means the row has scrolled
        // to center it.
        Assert.Equal(0.5f, select.levels[2].transform.position.x, 4);
        Assert.Equal(0f, select.levels[2].transform.localScale.x);
        Assert.Equal(-0.05f, select.levels[1].transform.localScale.x);
        Assert.Equal("level3", select.levels[2].texture.name);
        Assert.All(select.levels.Skip(3), level => Assert.Same(select.locked, level.texture));
        // Playing through to LevelComplete with every level unlocked makes the next visit open on
        // level 30.
        Game.Do("unlockLevels=30", "LevelSelection1", "tap play", "LevelComplete", "LevelSelection1");
        Assert.Equal(30, LevelSelection1.level);
        Assert.Equal(0.5f, ((LevelSelection1)Game.screen).levels[29].transform.position.x, 4);
    }

    [Fact]
    public void FirstRunUnlocksTheFirstLevel()
    {
        Game.Do("LevelSelection1");
        Assert.Equal(1, Pref("unlockLevels"));
        Assert.Equal(1, LevelSelection1.level);
    }

    [Fact]
    public void SwipesMoveOneLevelWithinOneToThirty()
    {
        // A 60-pixel swipe left moves to level 2. The first level then sits at 0.5 - 0.3 = 0.2,
        // one spacing to the left.
        Game.Do("LevelSelection1", "swipe -60");
        var select = (LevelSelection1)Game.screen;
        Assert.Equal(2, LevelSelection1.level);
        Assert.Equal(0.2f, select.levels[0].transform.position.x, 4);
        Assert.Equal(0f, select.levels[1].transform.localScale.x);
        // A 100-pixel swipe right leaves the level at 2, but a 150-pixel one moves it back. The
        // second 150 swipe keeps it at 1, the lower bound.
        Game.Do("swipe 100");
        Assert.Equal(2, LevelSelection1.level);
        Game.Do("swipe 150", "swipe 150");
        Assert.Equal(1, LevelSelection1.level);
        // At level 30 a left swipe stays on 30, the upper bound.
        Game.Do("unlockLevels=30", "LevelSelection1", "swipe -60");
        Assert.Equal(30, LevelSelection1.level);
    }

    [Fact]
    public void PlayLoadsAnUnlockedLevelOnly()
    {
        // Level 4 is past the three unlocked, so play loads nothing and the name stays empty.
        Game.Do("unlockLevels=3", "LevelSelection1", "swipe -60", "tap play");
        Assert.Equal("", Application.loadedLevelName);
        Game.Do("swipe 150", "tap play");
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(3, LevelSelection1.level);
    }

    [Fact]
    public void LevelSelectionHomeAndUnlockAllLevels()
    {
        // Unpaid, the store declines, so only the failure of product 6 is logged.
        Game.Do("LevelSelection1", "tap unlockalllevels");
        Assert.Contains(Product(6), log.ToString());
        Game.Do("tap home");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void FirstClearUnlocksTheNextLevelAndScoresTheWholeLevel()
    {
        // Clearing level 2 while it is the furthest unlocked raises unlockLevels to 3. The reward
        // is levelscores for level 2, 400 + 40 × 2 = 480, plus the 2 × 10 the test expects from
        // XPoints=10.
        Game.Do("unlockLevels=2", "XPoints=10", "TotalMoney=50", "LevelSelection1", "LevelComplete");
        var complete = (LevelComplete)Game.screen;
        Assert.Equal(3, Pref("unlockLevels"));
        Assert.Equal(50 + 480 + 2 * 10, Pref("TotalMoney"));
        Assert.Equal("120", complete.coinstext.text);
        Assert.Equal("10", complete.xptext.text);
        Assert.Equal("550", complete.scoretext.text);
    }

    [Fact]
    public void ReplayScoresHalfTheLevel()
    {
        // Setting the level directly skips LevelSelection1, so level 2 is replayed below the five
        // unlocked and earns half of 480.
        LevelSelection1.level = 2;
        Game.Do("unlockLevels=5", "XPoints=10", "TotalMoney=50", "LevelComplete");
        Assert.Equal(5, Pref("unlockLevels"));
        Assert.Equal(50 + 480 / 2 + 2 * 10, Pref("TotalMoney"));
    }

    [Fact]
    public void LevelCompleteButtons()
    {
        Game.Do("LevelSelection1", "LevelComplete", "tap next");
        Assert.Equal("TrainSelection", Application.loadedLevelName);
        Game.Do("tap home");
        Assert.Equal("Menu", Application.loadedLevelName);
        // FShare and Share each log an ACTION_SEND intent. Only the first is tied to a package,
        // and unlockalltrains here requests product 8.
        Game.Do("tap moregames", "tap FShare", "tap Share", "tap unlockalltrains", "tap fb");
        var lines = log.ToString().Split('\n');
        Assert.Contains("OpenURL market://search?q=pub:daldaLor Entertainment", log.ToString());
        var intents = lines.Where(l => l.StartsWith("startActivity android.content.Intent setAction(ACTION_SEND)")).ToList();
        Assert.Equal(2, intents.Count);
        Assert.Contains("setPackage(com.facebook.katana)", intents[0]);
        Assert.DoesNotContain("setPackage", intents[1]);
        Assert.Contains(Product(8), log.ToString());
        // When the output ends with a newline, the last element after splitting is empty, so
        // lines[^2] is the final full line, from the last tap.
        Assert.StartsWith("AudioSource plays buttonsound", lines[^2]);
    }

    [Fact]
    public void RatePopupOpensOnARateLevelAndRemembersTheRating()
    {
        // Level 2 opens the rate popup in place of home's load, so no level name is set yet.
        Game.Do("unlockLevels=2", "LevelSelection1", "LevelComplete", "tap home");
        var complete = (LevelComplete)Game.screen;
        Assert.True(complete.ratepopup.activeSelf);
        Assert.Equal("", Application.loadedLevelName);
        Game.Do("tap rateit");
        Assert.Equal(1, Pref("RateClicked"));
        Assert.Contains("OpenURL market://details?id=com.daldalor.trainsimulatorgames", log.ToString());
        // Closing the popup carries on to the Menu load that home asked for.
        Game.Do("tap rateclose");
        Assert.False(complete.ratepopup.activeSelf);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void FriendsPopupOpensOnAFriendsLevelAndGoesOnToTheNextLevel()
    {
        // With the rating already given, level 3 shows the friends popup on next, and closing it
        // goes on to TrainSelection.
        Game.Do("unlockLevels=3", "RateClicked=1", "LevelSelection1", "LevelComplete", "tap next");
        var complete = (LevelComplete)Game.screen;
        Assert.True(complete.friendspopup.activeSelf);
        Assert.Equal("", Application.loadedLevelName);
        Game.Do("tap share", "tap shareclose");
        Assert.Equal(1, Pref("ShareFriends"));
        Assert.Equal("TrainSelection", Application.loadedLevelName);
    }

    [Fact]
    public void WatchedRewardedVideoAddsTheLevelRewardAgain()
    {
        Game.Do("XPoints=10", "LevelSelection1", "LevelComplete", "tap doubleyourcoins");
        // Level 1 scores 440: 440 + 20 on clearing, then the video adds half of 440 and another
        // 20, for 700.
        Assert.Equal(440 + 20 + 440 / 2 + 20, Pref("TotalMoney"));
        Assert.Equal(((LevelComplete)Game.screen).scoretext.text, Pref("TotalMoney").ToString());
        Advertisement.skipNext = true;
        Game.Do("button DoubleCoins");
        // The skipped video leaves the total at the same 700, so it adds nothing.
        Assert.Equal(700, Pref("TotalMoney"));
    }

    [Fact]
    public void InterstitialComesAfterTheDelayUnlessNoAdsIsBought()
    {
        // Boot sets levelCompleteAdDelay to 2, and Do runs only one second after opening, so no
        // interstitial yet. The wait step and its own trailing second reach the delay.
        Game.Do("LevelSelection1", "LevelComplete");
        Assert.DoesNotContain("Unity Ads shows video", log.ToString());
        Game.Do("wait 1");
        Assert.Contains("Unity Ads shows video", log.ToString());
        UnityPurchasing.PayNextPurchase();
        ((LevelComplete)Game.screen).NoAds();
        Assert.Equal(1, Pref("NoAds"));
        // Clearing the log keeps the first interstitial's line from matching the check below.
        log.GetStringBuilder().Clear();
        Game.Do("LevelComplete", "wait 3");
        Assert.DoesNotContain("Unity Ads shows video", log.ToString());
    }

    [Fact]
    public void StoreBuysEachProductAndLeavesToWhereItCameFrom()
    {
        Game.Do("JStore");
        // Each of btn1 to btn8 requests its own product index, and every one fails unpaid.
        for (int i = 1; i <= 8; i++) Game.Do("tap", "btn" + i);
        for (int i = 1; i <= 8; i++) Assert.Contains(Product(i), log.ToString());
        Game.Do("tap moregames");
        Assert.Contains("OpenURL market://search", log.ToString());
        Game.Do("tap home");
        Assert.Equal("Menu", Application.loadedLevelName);
        // Boot sets store to 1, which sends home to Menu. Store 2 sends it to TrainSelection and
        // resets store to 1.
        JStore.store = 2;
        Game.Do("tap home");
        Assert.Equal("TrainSelection", Application.loadedLevelName);
        Assert.Equal(1, JStore.store);
    }

    [Fact]
    public void UnpaidPurchaseGrantsNothingAndAPaidOneGrantsItsProduct()
    {
        Game.Do("LevelSelection1", "tap unlockalllevels", "LevelComplete");
        ((LevelComplete)Game.screen).NoAds();
        // Both purchases went unpaid, so unlockLevels stays at the 2 from the first clear and
        // NoAds stays 0.
        Assert.Equal(2, Pref("unlockLevels"));
        Assert.Equal(0, Pref("NoAds"));
        // PayNextPurchase covers a single purchase, so it is called again before each paid one.
        UnityPurchasing.PayNextPurchase();
        Game.Do("LevelSelection1", "tap unlockalllevels");
        Assert.Equal(30, Pref("unlockLevels"));
        UnityPurchasing.PayNextPurchase();
        Game.Do("button UnlockAllTrains");
        Assert.Equal(1, Pref("UnlockAllTrains"));
    }

    [Fact]
    public void SoundIsOnAtFirstRunAndEachTapTogglesIt()
    {
        // With no Sound preference yet, the screen starts with sound on.
        Game.Do("SoundOnOff");
        var texture = Game.screen.GetComponent<GUITexture>();
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("onTexture", texture.texture.name);
        Game.Do("tap SoundOnOff");
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("OffTexture", texture.texture.name);
        Game.Do("tap SoundOnOff");
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void MusicLoopsWhenSoundIsOnAndIsOffWhenOff()
    {
        // Open adds a BGOtherH with a looping clip named music under each SoundOnOff scene.
        Game.Do("Sound=On", "SoundOnOff");
        Assert.Contains("AudioSource plays music (looping)", log.ToString());
        log.GetStringBuilder().Clear();
        Game.Do("Sound=Off", "SoundOnOff");
        Assert.DoesNotContain("music", log.ToString());
        // With sound off, no BGOtherH remains anywhere in the scene.
        Assert.Empty(Game.scene.GetComponentsInChildren<BGOtherH>());
    }

    [Fact]
    public void SplashCoversTheScreenUntilMenuIsLoaded()
    {
        // Open runs no frames itself, so the wait step gives the splash its first frames.
        var splash = (SplasLoading)Game.Open("SplasLoading");
        Game.Do("wait 1");
        var rect = splash.SplasScreen.GetScreenRect();
        Assert.Equal(new Rect(0, 0, Game.Width, Game.Height), rect);
        Game.Do("load Menu");
        Assert.False(splash.gameObject.activeInHierarchy);
    }

    [Fact]
    public void UIButtons()
    {
        Game.Do("button FreeCoins", "button FreeCoinsInGame");
        // Boot sets rewardCoins to 100, and each finished free-coins video adds it once: 2 × 100 =
        // 200.
        Assert.Equal(200, Pref("TotalMoney"));
        Assert.Contains("Firebase Analytics event FreeCoinsInGameIcon", log.ToString());
        Game.Do("button UnlockAllLevels", "button UnlockAllTrains", "button FShare", "button Share");
        Assert.Contains(Product(6), log.ToString());
        Assert.Contains(Product(7), log.ToString());
        // Two ACTION_SEND intents count here, one for each share button.
        Assert.Equal(2, log.ToString().Split('\n').Count(l => l.StartsWith("startActivity")));
    }

    [Fact]
    public void DraggingARowRightMovesItsParentRight()
    {
        var drag = (Levelsdrag)Game.Open("Levelsdrag");
        var x = drag.Parent.position.x;
        Game.Do("swipe -200");
        Assert.Equal(x, drag.Parent.position.x);
        Game.Do("swipe 200");
        // A left drag leaves Parent where it was, while a 200-pixel right drag moves it by 200 /
        // 10000 = 0.02.
        Assert.Equal(x + 200f / 10000, drag.Parent.position.x, 4);
    }

    [Fact]
    public void InGameIconShowsAfterItsTime()
    {
        // Open sets timetoenable to 3. The first Do runs 1 + 1 = 2 seconds, still short, and the
        // second reaches 4.
        var icon = (EnabelInGameIcon)Game.Open("EnabelInGameIcon");
        Game.Do("wait 1");
        Assert.False(icon.Icon.activeSelf);
        Game.Do("wait 1");
        Assert.True(icon.Icon.activeSelf);
    }
}
