/*
 * Drives the example game end to end through Launch's scene commands, with one test for each job a
 * player does: naming, choosing a bike, buying upgrades, moving between menus, riding, the looping
 * track, money and checkpoints, dying, quitting, the online table and ads. Each test starts from
 * Launch.Fresh or Launch.Riding so saved prefs from earlier tests don't leak in. Launch.Again
 * relaunches without clearing prefs, which is how persistence is checked. Results are read back
 * through static fields, PlayerPrefs, on-screen text and the command output string.
 */
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job, through the example's scenes and commands.</summary>
public class JobTests
{
    [Fact]
    public void NameMenuShowsTheSavedNameAndKeepsTheId()
    {
        Launch.Fresh();
        Launch.Run("type userName Ann Lee", "click GameNameSettings.Save");
        string first = GameNameSettings.uniqueUsername;
        // The saved name is the typed name, "=", then an id of six to eight lower-case letters or
        // digits.
        Assert.Matches("^Ann Lee=[0-9a-z]{6,8}$", first);

        // After the relaunch the box shows only the name part, and saving again must reuse the
        // stored id rather than make a new one.
        Launch.Again();
        Assert.Equal("Ann Lee", Launch.Text("userName"));
        Launch.Run("click GameNameSettings.Save");
        Assert.Equal(first, GameNameSettings.uniqueUsername);
    }

    [Fact]
    public void GarageCarouselSnapsToTheNearestBikeAndSavesIt()
    {
        Launch.Fresh();
        Launch.ToGarage();
        Assert.Equal("0 $", Launch.Text("moneyBox"));

        // A drag of 800 to the left lands nearest the second bike, so the carousel snaps to slot 1
        // at 720 units per slot and stores both the index and the offset.
        Launch.Run("drag Panel -800 0", "frames 100");
        Assert.Equal(1, PlayerPrefs.GetInt("BikeType"));
        Assert.Equal(720, PlayerPrefs.GetInt("NewPos"));
        Assert.InRange(GameObject.Find("Panel").transform.position.x, -721f, -719f);

        Player.money = 1234;
        Launch.Run("click GameVehicleSettings.Save");
        // Saving copies the chosen bike's static speed into GameVehicleSettings, which is what the
        // ride reads.
        Assert.Equal(MotorBikeBlue.forwardSpeedBlue, GameVehicleSettings.forwardSpeed);
        Launch.Again();
        Launch.ToGarage();
        Assert.Equal("1234 $", Launch.Text("moneyBox"));
        Assert.Equal(1, GameVehicleSettings.bikeType);
    }

    [Fact]
    public void UpgradeShopSellsAndKeepsEachBikesUpgrades()
    {
        Launch.Fresh();
        Launch.ToGarage();
        string[] colours = { "Black", "Blue", "Orange", "Red", "Purple" };
        // 210000 buys the first tier of all three upgrades on one bike: power 10000, handling
        // 100000 and NOS 100000. Five bikes spend the money exactly, which the "0 $" check below
        // confirms.
        Player.money = 5 * 210000;
        foreach (string c in colours)
            Launch.Run("click MotorBike" + c + ".Buy" + c + "Power", "click MotorBike" + c + ".Buy" + c + "Handling",
                "click MotorBike" + c + ".Buy" + c + "NOS", "click MotorBike" + c + ".SaveMB" + c);
        Assert.Equal("0 $", Launch.Text("moneyBox"));
        Launch.Run("click GameVehicleSettings.Save");

        Launch.Again();
        Launch.ToGarage();
        foreach (string c in colours)
        {
            // After one purchase each ladder shows its next price: power 30000, handling and NOS
            // 250000.
            Assert.Equal("55 HP", Launch.Text("powerBox" + c));
            Assert.Equal("30000 $", Launch.Text("powerPriceBox" + c));
            Assert.Equal("5", Launch.Text("HandlingBox" + c));
            Assert.Equal("250000 $", Launch.Text("HandlingPriceBox" + c));
            Assert.Equal("1s", Launch.Text("NOSBox" + c));
            Assert.Equal("250000 $", Launch.Text("NOSPriceBox" + c));
        }
    }

    [Fact]
    public void MenuButtonsAndEscapeMoveBetweenScenes()
    {
        Launch.Fresh();
        Launch.ToGarage();
        Assert.Equal("GameMenuVehicle", Application.loadedLevelName);
        // Escape is held across frames before release, and must move back only one scene, not one
        // per frame.
        Launch.Run("press Escape", "frames 2", "release Escape");
        Assert.Equal("GameMenuName", Application.loadedLevelName);
        Launch.Run("click GameMenu.OnlineHighScore", "frames 1");
        Assert.Equal("OnlineHighScore", Application.loadedLevelName);
        Launch.Run("click GameMenu.GamePlay", "frames 1");
        Assert.Equal("Game", Application.loadedLevelName);

        Launch.Fresh();
        // On the first scene, with nothing to go back to, Escape quits the app instead.
        Launch.Run("press Escape", "frames 1");
        Assert.True(Engine.quitting);
    }

    [Fact]
    public void RideDrivesTheChosenBikeWithTheCameraBehind()
    {
        Launch.Riding();
        GameObject bike = GameObject.FindGameObjectWithTag("Player");
        // With no bike chosen the ride spawns the Black bike, bike type 0.
        Assert.Equal("MotorBikeBlack(Clone)", bike.name);

        // The "show" command dumps animator, audio and UI fill state into the output checked
        // below.
        string output = Launch.Run("press RightArrow", "frames 100", "show");
        Assert.InRange(bike.transform.position.x, 20f, 40f);
        Assert.Equal(bike.transform.position.x, GameObject.Find("Main Camera").transform.position.x);
        Assert.True(GameObject.Find("RearWheel").transform.eulerAngles.z < 0f);
        Assert.True(GameObject.Find("Up").transform.position.y > bike.transform.position.y + 1f);
        Assert.Contains("Dirt animator: DirtFly", output);
        Assert.Contains("playing: motorBikeGas", output);
        // After 100 frames of riding the time bar has drained to 0.960.
        Assert.Contains("Timer fill: 0.960", output);

        float atRelease = bike.transform.position.x;
        // Holding the left arrow after release switches to reverse; the bike may coast on a
        // little, hence the 8-unit allowance, but must end up moving left.
        Launch.Run("release RightArrow", "press LeftArrow", "frames 100");
        Assert.True(MotorBikeMovement.reverse);
        Assert.True(bike.transform.position.x < atRelease + 8f);
        Assert.True(bike.GetComponent<Rigidbody2D>().velocity.x < 0f);

        Launch.Run("release LeftArrow", "frames 1", "click PlayerCam.GasOn", "frames 1");
        Assert.True(MotorBikeMovement.didGas);
    }

    [Fact]
    public void TrackStartsFlatAndIsRecycledAheadUpToTheFinish()
    {
        Launch.Riding();
        var pieces = Engine.sceneObjects.Where(o => o.tag == "Track").ToList();
        // The track is a pool of 13 pieces, two units apart, and the start is built from the flat
        // Track02 piece.
        Assert.Equal(13, pieces.Count);
        Assert.All(pieces.Where(p => p.transform.position.x <= 6f), p => Assert.Equal("Track02(Clone)", p.name));

        // A 3-unit step takes the looper past two pieces at once: each is replaced, none is left twice.
        Launch.Run("drag Player 8 0", "frames 2", "drag Player 3 0", "frames 2");
        pieces = Engine.sceneObjects.Where(o => o.tag == "Track").ToList();
        // After moving 11 units, pieces at 2 to 26 are expected with no gaps or duplicates.
        Assert.Equal(Enumerable.Range(1, 13).Select(k => 2f * k), pieces.Select(p => p.transform.position.x).OrderBy(x => x));

        var pickups = new System.Collections.Generic.HashSet<float>();
        // Pickups are recycled as the bike moves, so their positions are collected on every step
        // of the drive to 2010 rather than read once at the end.
        Launch.DriveTo(2010f, () =>
        {
            foreach (GameObject o in Engine.sceneObjects.Where(o => o.tag == "SandTime")) pickups.Add(o.transform.position.x);
        });
        // One SandTime checkpoint sits every 100 units, offset by 0.75, from 100 to 1900; none is
        // placed at the finish.
        Assert.Equal(Enumerable.Range(1, 19).Select(k => 100f * k + 0.75f), pickups.OrderBy(x => x));
        Assert.Contains(Engine.sceneObjects, o => o.tag == "Finish" && o.transform.position.x == 2003f);
        // Near the end the looper stops laying track past 1996 and places the finish at 2003,
        // while the backgrounds still follow the bike.
        Assert.DoesNotContain(Engine.sceneObjects, o => o.tag == "Track" && o.transform.position.x > 1996f);
        Assert.All(Engine.sceneObjects.Where(o => o.tag == "BG"), bg => Assert.True(bg.transform.position.x > 1990f));
    }

    [Fact]
    public void RidingPaysPerTenUnitsAndCheckpointsPayAndRefill()
    {
        Launch.Riding();
        Launch.Run("press RightArrow", "frames 250");
        // Money is 1000 for each whole ten units travelled, e.g. x = 37 pays 3000.
        Assert.Equal((int)(Launch.X("Player") / 10f) * 1000, Player.money);
        Assert.NotNull(GameObject.FindGameObjectWithTag("SandTime"));
        PlayerCam.time = 0.5f;
        // Both the body and the front wheel touch the same checkpoint, yet it counts only once, as
        // stageCount 1 shows.
        Launch.Run("touch Player SandTime", "touch FrontWheel SandTime", "frames 1");
        Assert.Equal(1, Player.stageCount);
        Assert.True(Launch.Drawn("STAGE  1  COMPLETE"));
        Assert.True(Launch.Drawn("10000 $"));
        // The expected value is 1 − 0.02 × 0.02, so the timer was refilled from 0.5 rather than
        // topped up.
        Assert.Equal(1f - 0.02f * 0.02f, PlayerCam.time, 4);
    }

    [Fact]
    public async System.Threading.Tasks.Task GroundHitEndsTheRunWithResultsAndTheScoreSent()
    {
        Launch.Riding("Bo Ek");
        Launch.Run("press RightArrow", "frames 100", "touch Player Track", "frames 100");
        Assert.True(Launch.Drawn("PLAYER  DEAD!"));
        // The death text stays 100 frames, and the game-over screen follows once the wait ends.
        Launch.Run("frames 101");
        Assert.True(Launch.Drawn("GAME  OVER"));
        Assert.True(Launch.Drawn("TAP TO RESTART"));
        // The score must already be on the leaderboard at this point, under the URL-encoded unique
        // name.
        string rows = await new HttpClient().GetStringAsync(Launch.leaderboard + "x/pipe/0/100");
        Assert.Contains(GameNameSettings.uniqueUsernameR + "|", rows);

        Launch.Run("tap 640 660", "frames 3");
        Assert.Equal("OnlineHighScore", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeInARideAsksToQuit()
    {
        Launch.Riding();
        string sent = Launch.Run("press Escape", "frames 2", "release Escape");
        Assert.Contains("Upload successful", sent);
        Assert.True(Launch.Drawn("REALLY QUIT?"));
        Assert.Equal(0f, Time.timeScale);

        Launch.Run("tap 790 650", "frames 2");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Launch.Drawn("REALLY QUIT?"));
        Launch.Run("press Escape", "frames 1", "release Escape", "tap 490 650", "frames 2");
        Assert.Equal("GameMenuVehicle", Application.loadedLevelName);
    }

    [Fact]
    public async System.Threading.Tasks.Task HighScoreTableListsTheTopWithMedalsAndMarksYourRow()
    {
        // A private leaderboard server on a free port keeps this table's contents known; the env
        // variable points the game at it and is restored afterwards.
        string board = "http://localhost:" + Launch.FreePort() + "/";
        LeaderboardServer.Start(board);
        System.Environment.SetEnvironmentVariable("LEADERBOARD_URL", board);
        try
        {
            Launch.Fresh();
            Launch.ToGarage("Cy Dee");
            HttpClient http = new HttpClient();
            // 61001 is shown as 1:01:001 and 12345 as 123.45 m, as the assertion below expects.
            await http.GetStringAsync(board + "k/add/Top+Gun%3Dzz1/12345/61001");
            await http.GetStringAsync(board + "k/add/Low%3Dzz2/1/1");
            Launch.Run("click GameMenu.OnlineHighScore", "frames 3");
            Assert.Equal("1. Top Gun: 123.45 m - 1:01:001 - GOLD", GameObject.Find("Rank1").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("Cy Dee you're not in TOP 100 list.", Launch.Text("notInTOP"));

            await http.GetStringAsync(board + "k/add/" + GameNameSettings.uniqueUsernameR + "/12344/1000");
            // 1500 frames let the scene refresh the table; the player's own row is then marked in
            // red and the "not in TOP 100" line is cleared.
            Launch.Run("frames 1500");
            Assert.Equal("2. <COLOR=RED>< Cy Dee >: </COLOR>123.44 m - 0:01:000 - SILVER",
                GameObject.Find("Rank2").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("", Launch.Text("notInTOP"));
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("LEADERBOARD_URL", Launch.leaderboard);
        }
    }

    [Fact]
    public void AdsShowABannerAndTheRewardedVideoPays()
    {
        string start = Launch.Fresh();
        // Either ad network may serve, so both outputs are accepted.
        Assert.Matches("StartApp: banner AUTOMATIC shown at TOP|RevMob: banner shown at TOP \\(320, 0, 640, 90\\)", start);
        Launch.ToGarage();
        Launch.Run("click GameMenu.GamePlay", "frames 1");
        // The tap is on the rewarded-video offer; watching it pays 50000 and the close tap
        // afterwards must unpause the game and clear rvideo.
        string video = Launch.Run("tap 500 450", "frames 1");
        Assert.Contains("REWARDED_VIDEO ad shown", video);
        Assert.Equal(50000, Player.money);
        Assert.True(Launch.Drawn("50000 $"));
        Launch.Run("tap 640 400", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("", AdsScript01.rvideo);

        Assert.Matches("StartApp: FULLPAGE ad shown|AppTracker: inapp ad shown", Launch.Run("click AdsScript02.ShowInt"));
        Assert.Matches("banner (removed|hidden)", Launch.Run("click AdsScript02.RemoveBanner", "click AdsScript02.NullBanner"));
    }
}
