/*
 * Checks the rules under those jobs: name validation, where money is read from, carousel snapping,
 * shop prices and caps, suspension reset, nitro timing, per-mark pay, score rounding, end-of-run
 * screens, single uploads, checkpoint rewards, failed downloads and ad counting. Like JobTests,
 * each test starts with Launch.Fresh or Launch.Riding and drives the scenes only through Launch
 * commands, static fields and stored prefs.
 */
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: branches and error paths of each part.</summary>
public class RuleTests
{
    [Theory]
    [InlineData("")]
    [InlineData("R2 D2")]
    public void NameThatIsEmptyOrHasADigitIsSavedAsNoName(string typed)
    {
        Launch.Fresh();
        Launch.Run("type userName " + typed, "click GameNameSettings.Save");
        Assert.StartsWith("No Name=", GameNameSettings.uniqueUsername);
        // The URL form of the name uses "+" for the space and keeps the same id.
        Assert.Equal("No+Name=" + GameNameSettings.uniqueUsername.Split('=')[1], GameNameSettings.uniqueUsernameR);
    }

    [Fact]
    public void GarageMoneyTakesTheBaseTwoCopyAndFlipsANegativeAmount()
    {
        Launch.Fresh();
        // A negative saved amount is shown as its absolute value.
        ZPlayerPrefs.SetInt("Money", -500);
        Launch.ToGarage();
        Assert.Equal("500 $", Launch.Text("moneyBox"));

        ZPlayerPrefs.SetInt("Money", 999);
        // When the base-two copy is present it wins over Money: "1010" read in base two is 10, so
        // 999 is ignored.
        ZPlayerPrefs.SetString("Systembinaryencode", "1010");
        Launch.Run("click GameMenu.MainMenuVehicle", "frames 1");
        Assert.Equal("10 $", Launch.Text("moneyBox"));
    }

    [Fact]
    public void CarouselStoresTheBikeOnlyWhenTheNearestButtonChanges()
    {
        Launch.Fresh();
        Launch.ToGarage();
        // A 300-unit drag snaps back to slot 0; the nearest button didn't change, so nothing is
        // written.
        Launch.Run("drag Panel -300 0", "frames 100");
        Assert.False(PlayerPrefs.HasKey("BikeType"));
        // 2200 / 720 ≈ 3.06, so the nearest slot is 3 at offset 2160.
        Launch.Run("drag Panel -2200 0", "frames 100");
        Assert.Equal(3, PlayerPrefs.GetInt("BikeType"));
        Assert.Equal(2160, PlayerPrefs.GetInt("NewPos"));
    }

    [Fact]
    public void ShopClimbsEveryLadderToItsCapAtItsPrices()
    {
        Launch.Fresh();
        Launch.ToGarage();
        foreach (string c in new[] { "Black", "Blue", "Orange", "Red", "Purple" })
        {
            // The three sums are the full cost of each ladder from its first tier to its cap:
            // power, handling, NOS.
            Player.money = 3490000 + 2550000 + 2550000;
            // Eleven rounds go past every cap; clicks beyond a cap must neither charge nor change
            // anything, so money ends exactly at 0.
            for (int step = 0; step < 11; step++)
                Launch.Run("click MotorBike" + c + ".Buy" + c + "Power", "click MotorBike" + c + ".Buy" + c + "Handling",
                    "click MotorBike" + c + ".Buy" + c + "NOS");
            Assert.Equal(0, Player.money);
            Assert.Equal("100 HP", Launch.Text("powerBox" + c));
            Assert.Equal("25", Launch.Text("HandlingBox" + c));
            Assert.Equal("5 s", Launch.Text("NOSBox" + c));
            Assert.Equal("", Launch.Text("powerPriceBox" + c) + Launch.Text("HandlingPriceBox" + c) + Launch.Text("NOSPriceBox" + c));
        }
        // Climbing handling also retunes suspension; these are the capped values for the last
        // bikes.
        Assert.Equal(12f, MotorBikePurple.suspFreqFWPurple, 3);
        Assert.Equal(-1.08f, MotorBikeRed.yRWRed, 3);
    }

    [Fact]
    public void ShopSellsOnlyAnExactTierWithEnoughMoney()
    {
        Launch.Fresh();
        Launch.ToGarage();
        Player.money = 29999;
        // The first click pays the 10000 first tier; the second fails because 19999 is below the
        // 30000 next price.
        Launch.Run("click MotorBikeOrange.BuyOrangePower", "click MotorBikeOrange.BuyOrangePower");
        Assert.Equal("55 HP", Launch.Text("powerBoxOrange"));
        Assert.Equal(19999, Player.money);

        // 57 is not a tier value, so no price matches and the purchase is refused even with ample
        // money.
        MotorBikeOrange.forwardSpeedOrange = 57;
        Player.money = 1000000;
        Launch.Run("click MotorBikeOrange.BuyOrangePower");
        Assert.Equal(1000000, Player.money);
    }

    [Theory]
    [InlineData(0, 19.5f, -0.84f, "100000 $")]
    [InlineData(25, 12f, -0.89f, "")]
    public void ShopStartRestoresSuspensionAtTheEndsOfHandling(int handling, float frequency, float frontY, string price)
    {
        Launch.Fresh();
        ZPlayerPrefs.SetString("Bluesystemloaded", "loaded");
        ZPlayerPrefs.SetInt("HandlingBlue", handling);
        // The stored suspension values are poisoned with 3, so the asserted values prove they are
        // recomputed from handling at the two ends, 0 and 25.
        PlayerPrefs.SetFloat("SuspFreqFWBlue", 3f);
        PlayerPrefs.SetFloat("YFWBlue", 3f);
        Launch.ToGarage();
        Assert.Equal(frequency, MotorBikeBlue.suspFreqFWBlue, 3);
        Assert.Equal(frontY, MotorBikeBlue.yFWBlue, 3);
        Assert.Equal(price, Launch.Text("HandlingPriceBoxBlue"));
    }

    [Fact]
    public void NitroAddsFiftyForItsSecondsThenStops()
    {
        Launch.Riding();
        // Without a NOS purchase the ride has no nitro button.
        Assert.Null(GameObject.Find("NOSButton"));

        Launch.Fresh();
        Launch.ToGarage();
        Player.money = 100000;
        Launch.Run("click MotorBikeBlack.BuyBlackNOS", "click MotorBikeBlack.SaveMBBlack");
        Launch.Ride();
        Assert.NotNull(GameObject.Find("NOSButton"));
        // Nitro adds 50 to speed; after 26 frames it is half used, and by 52 frames it has ended,
        // its sound stops and speed is back to 50.
        string output = Launch.Run("press N", "frames 26", "show");
        Assert.Equal(100, GameVehicleSettings.forwardSpeed);
        Assert.Contains("NOS fill: 0.500", output);
        Assert.Contains("playing: nitrousOxide", output);
        Assert.DoesNotContain("playing: nitrousOxide", Launch.Run("frames 26", "show"));
        Assert.Equal(50, GameVehicleSettings.forwardSpeed);
        // Releasing N afterwards must not subtract the boost a second time.
        Launch.Run("release N", "frames 1");
        Assert.Equal(50, GameVehicleSettings.forwardSpeed);
    }

    [Fact]
    public void MoneyIsPaidOnceForEachMarkEvenWhenAStepJumpsIt()
    {
        Launch.Riding();
        // 10.5 passes the mark at 10; 25.5 passes 20; 30.5 passes 30. Each mark pays 1000 once,
        // even when one step crosses it.
        Launch.Run("drag Player 10.5 0", "frames 1");
        Assert.Equal(1000, Player.money);
        Launch.Run("drag Player 15 0", "frames 10");
        Assert.Equal(2000, Player.money);
        Launch.Run("drag Player 5 0", "frames 10");
        Assert.Equal(3000, Player.money);
    }

    [Fact]
    public async System.Threading.Tasks.Task ScoreKeepsTwoDecimalsTruncated()
    {
        Launch.Riding("Di Fox");
        // 123.4567 is truncated, not rounded, to 123.45 on screen and sent as 12345.
        Launch.Run("drag Player 123.4567 0", "frames 1", "touch Player Track", "frames 160");
        Assert.True(Launch.Drawn("DISTANCE: 123.45 METERS"));
        string rows = await new HttpClient().GetStringAsync(Launch.leaderboard + "x/pipe/0/100");
        Assert.Contains(GameNameSettings.uniqueUsernameR + "|12345|", rows);
    }

    [Fact]
    public void RunningOutOfTimeSaysTimeOut()
    {
        Launch.Riding();
        // 2550 frames run the timer out, and that death shows the time-out text instead of the
        // crash text.
        Launch.Run("frames 2550");
        Assert.True(Player.dead);
        Assert.True(Launch.Drawn("TIME  OUT!"));
        Assert.False(Launch.Drawn("PLAYER  DEAD!"));
    }

    [Fact]
    public async System.Threading.Tasks.Task FinishPaysAndScoresTheWholeTrackAndGoesOnAfterNo()
    {
        Launch.Riding("Eve Go");
        Launch.DriveTo(1999f);
        int money = Player.money;
        Launch.Run("touch Player Finish", "frames 1");
        // The finish pays 250000 and scores the full 2000 units, sent as 200000.
        Assert.Equal(money + 250000, Player.money);
        Assert.True(Launch.Drawn("CONGRATULATIONS!"));
        Assert.Equal(2000f, ZPlayerPrefs.GetFloat("HighScore"));
        string rows = await new HttpClient().GetStringAsync(Launch.leaderboard + "x/pipe/0/100");
        Assert.Contains(GameNameSettings.uniqueUsernameR + "|200000|", rows);

        // Tapping "no" at the quit prompt resumes play, and the end screen then appears with the
        // new high score.
        Launch.Run("press Escape", "frames 1", "release Escape", "tap 790 650", "frames 460");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Launch.Drawn("THE  END"));
        Assert.True(Launch.Drawn("NEW HIGH SCORE: 2000.00 METERS"));
        Assert.True(Launch.Drawn("TAP TO RESTART"));
    }

    [Fact]
    public void ScoreIsSentOnceWhetherTheRunIsQuitOrLost()
    {
        Launch.Riding();
        // Holding Escape over several frames, then resuming, uploads only once.
        string held = Launch.Run("press Escape", "frames 5", "release Escape", "tap 790 650", "frames 1");
        Assert.Single(Regex.Matches(held, "Upload successful"));

        // After a death Escape must not upload again; the run's single upload is all there is.
        string dead = Launch.Run("touch Player Track", "frames 1", "press Escape", "frames 1");
        Assert.Single(Regex.Matches(dead, "Upload successful"));
    }

    [Fact]
    public void CheckpointRewardGrowsByStageAndSkipsADeadRider()
    {
        Launch.Riding();
        Launch.Run("press RightArrow", "frames 250");
        int money = Player.money;
        Launch.Run("touch Player SandTime");
        // Stage 1 pays 10000 and stage 2 pays 20000, so the reward grows with stageCount.
        Assert.Equal(money + 10000, Player.money);
        Launch.Run("frames 1");
        Launch.DriveTo(190f);
        money = Player.money;
        Launch.Run("touch Player SandTime");
        Assert.Equal(money + 20000, Player.money);
        Assert.Equal(2, Player.stageCount);

        Launch.DriveTo(290f);
        money = Player.money;
        // Once the rider has hit the ground, a checkpoint pays nothing and doesn't advance the
        // stage.
        Launch.Run("touch Player Track", "touch Player SandTime");
        Assert.Equal(money, Player.money);
        Assert.Equal(2, Player.stageCount);
    }

    [Fact]
    public void FailedDownloadLeavesTheTableAsItWas()
    {
        Launch.Fresh();
        Launch.ToGarage();
        // A free port has no server, so the download fails, and the table keeps its loading text
        // with the "not in TOP" line empty.
        System.Environment.SetEnvironmentVariable("LEADERBOARD_URL", "http://localhost:" + Launch.FreePort() + "/");
        try
        {
            string output = Launch.Run("click GameMenu.OnlineHighScore", "frames 5");
            Assert.Contains("Error downloading", output);
            Assert.Equal("1. Loading scores...", GameObject.Find("Rank1").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("", Launch.Text("notInTOP"));
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("LEADERBOARD_URL", Launch.leaderboard);
        }
    }

    [Fact]
    public void RewardedVideoPaysOnlyOnce()
    {
        Launch.Fresh();
        Launch.ToGarage();
        Launch.Run("click GameMenu.GamePlay", "frames 1", "tap 500 450", "frames 1", "tap 640 400", "frames 1");
        // The second game after dying must not offer or pay the rewarded video again.
        Launch.Run("touch Player Track", "frames 201", "tap 640 300", "frames 2");
        Assert.Equal(50000, Player.money);
        Assert.False(Launch.Drawn("WATCH REWARDED"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FifthGameShowsAnInterstitialAndResetsTheCount()
    {
        Launch.Riding();
        string shown = "";
        // Five games end and restart in turn; the fifth shows an interstitial and the count is
        // back to 1.
        for (int game = 1; game <= 5; game++)
            shown = Launch.Run("touch Player Track", "frames 201", "tap 640 300", "frames 2");
        Assert.Matches("StartApp: FULLPAGE ad shown|AppTracker: inapp ad shown", shown);
        Assert.Equal(1, Player.adCount);
        Assert.True(Launch.Drawn("WATCH REWARDED"));
    }

    [Fact]
    public void AppTrackerFallsBackToStartAppWhenNothingIsCached()
    {
        Launch.Fresh();
        // Twenty tries cover both cases: either a cached interstitial is shown or StartApp reports
        // none loaded, and nothing else is printed.
        for (int i = 0; i < 20; i++)
            Assert.Matches("^StartApp: (no ad loaded to show|FULLPAGE ad shown)\n$", Launch.Run("click AdsScript02.ShowInt"));
    }
}
