/*
 * Lays out the game's four scenes in code: Register maps each scene name to a builder that Engine
 * runs when that scene loads, and each builder creates objects, adds the game's scripts and sets
 * the references between them. Fill then gives every public component field still null the object
 * of that name, found or created, so scripts with same-named fields share one object. Template
 * objects (bikes, track pieces, sand timer, finish) are built like scene objects and then taken
 * out with Engine.KeepOutOfScene, so they only appear when cloned.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's four scenes, as the engine's editor would have laid them out. Each UI field
/// gets an object named after the field that it fills, shared where two scripts fill the same name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("GameMenuName", GameMenuName);
        Engine.AddScene("GameMenuVehicle", GameMenuVehicle);
        Engine.AddScene("Game", Game);
        Engine.AddScene("OnlineHighScore", OnlineHighScore);
    }

    static string LeaderboardUrl => Environment.GetEnvironmentVariable("LEADERBOARD_URL") ?? "http://localhost:8787/";

    static void GameMenuName()
    {
        Fill(new GameObject("NameSettings").AddComponent<GameNameSettings>());
        Menu();
        Ads();
    }

    static void GameMenuVehicle()
    {
        Menu();
        Ads();
        GameVehicleSettings settings = new GameObject("VehicleSettings").AddComponent<GameVehicleSettings>();
        settings.panel = (RectTransform)new GameObject("Panel", typeof(RectTransform)).transform;
        // Five buttons, Bike0 to Bike4, under the panel, 720 apart in local x: Bike3 sits at 2160.
        settings.bttn = Enumerable.Range(0, 5).Select(i =>
        {
            GameObject button = Child(settings.panel.gameObject, "Bike" + i, 720f * i, 0f, typeof(RectTransform));
            return button.AddComponent<Button>();
        }).ToArray();
        settings.center = (RectTransform)new GameObject("Center", typeof(RectTransform)).transform;
        // Runs after panel, bttn and center are set, and leaves them alone, since Fill skips
        // fields that are not null.
        Fill(settings);
        GameObject garage = new GameObject("Garage");
        // All five bike scripts sit on one object, and same-named fields among them resolve
        // through GameObject.Find to the same object.
        Fill(garage.AddComponent<MotorBikeBlack>());
        Fill(garage.AddComponent<MotorBikeBlue>());
        Fill(garage.AddComponent<MotorBikeOrange>());
        Fill(garage.AddComponent<MotorBikeRed>());
        Fill(garage.AddComponent<MotorBikePurple>());
    }

    static void Game()
    {
        Ads();
        new GameObject("Highscores").AddComponent<Highscores>().webURL = LeaderboardUrl;

        GameObject camera = new GameObject("Main Camera");
        PlayerCam cam = camera.AddComponent<PlayerCam>();
        cam.MCamera = camera.transform;
        cam.Stop = Child(camera, "Stop", -5f, 0f).transform;
        GameObject looper = Child(camera, "Looper", -12f, 0f);
        BGLooper bg = looper.AddComponent<BGLooper>();
        // A 1 by 400 trigger box, so the looper overlaps any box whose centre lies within (1 + its
        // width)/2 of its x, for example 1.5 for a 2-wide panel, at nearly any height.
        Box(looper, new Vector2(1f, 400f), true);
        // Fill only handles Component fields, so this GameObject field is set here.
        cam.NOSButton = new GameObject("NOSButton", typeof(RectTransform));
        cam.NOSButton.AddComponent<Button>();
        Fill(cam);

        for (int i = 0; i < 12; i++)
        {
            GameObject panel = new GameObject("BG" + i) { tag = "BG" };
            // Panels 2 wide at x = -4, -2, … 18 and y = -30; neighbours' centres are 2 apart,
            // equal to their half-widths' sum, so Engine's strict overlap test does not count them
            // as touching.
            panel.transform.position = new Vector3(-4f + 2f * i, -30f, 0f);
            Box(panel, new Vector2(2f, 1f), false);
        }

        for (int i = 0; i < 7; i++)
            typeof(BGLooper).GetField("Track0" + i + "Prefab").SetValue(bg, Prefab("Track0" + i, "Track", new Vector2(2f, 1f), false));
        GameObject sandTime = new GameObject("SandTime") { tag = "SandTime" };
        sandTime.AddComponent<SandTime>();
        Box(sandTime, new Vector2(1f, 1f), true);
        Engine.KeepOutOfScene(sandTime);
        bg.SandTimePrefab = sandTime;
        bg.FinishPrefab = Prefab("Finish", "Finish", new Vector2(1f, 10f), true);

        cam.MotorBikeBlackPrefab = Bike<SuspensionBlack>("Black");
        cam.MotorBikeBluePrefab = Bike<SuspensionBlue>("Blue");
        cam.MotorBikeOrangePrefab = Bike<SuspensionOrange>("Orange");
        cam.MotorBikeRedPrefab = Bike<SuspensionRed>("Red");
        cam.MotorBikePurplePrefab = Bike<SuspensionPurple>("Purple");
    }

    static void OnlineHighScore()
    {
        Menu();
        GameObject board = new GameObject("Highscores");
        board.AddComponent<Highscores>().webURL = LeaderboardUrl;
        // Shares the object with Highscores, which hands downloaded rows to the DisplayHighscores
        // found on its own object.
        DisplayHighscores display = board.AddComponent<DisplayHighscores>();
        // One Text per rank, Rank1 to Rank100, as many as the 100 rows Highscores asks the service
        // for.
        display.highscoreFields = Enumerable.Range(1, 100)
            .Select(i => new GameObject("Rank" + i, typeof(RectTransform)).AddComponent<Text>()).ToArray();
        Fill(display);
    }

    static void Menu() => new GameObject("Menu").AddComponent<GameMenu>();

    static void Ads()
    {
        GameObject ads = new GameObject("Ads");
        ads.AddComponent<AdsScript01>();
        ads.AddComponent<AdsScript02>();
    }

    /// <summary>
    /// A bike: the root tagged Player with its body, joints, scripts and a solid collider that is
    /// not a box; the wheels' colliders are triggers, and not boxes either.
    /// </summary>
    static GameObject Bike<TSuspension>(string colour) where TSuspension : MonoBehaviour, new()
    {
        GameObject bike = new GameObject("MotorBike" + colour) { tag = "Player" };
        Rigidbody2D body = bike.AddComponent<Rigidbody2D>();
        body.mass = 1f;
        // With Engine's physics step, each frame divides velocity by 1 + 2.5·dt; at dt = 0.02 that
        // is 1.05.
        body.drag = 2.5f;
        bike.AddComponent<SpringJoint2D>();
        bike.AddComponent<SpringJoint2D>();
        WheelJoint2D front = bike.AddComponent<WheelJoint2D>();
        // The first wheel joint added becomes FWheel and the second RWheel, set by reflection, so
        // every suspension type needs public fields of those names.
        WheelJoint2D rear = bike.AddComponent<WheelJoint2D>();
        TSuspension suspension = bike.AddComponent<TSuspension>();
        typeof(TSuspension).GetField("FWheel").SetValue(suspension, front);
        typeof(TSuspension).GetField("RWheel").SetValue(suspension, rear);
        bike.AddComponent<MotorBikeMovement>();
        bike.AddComponent<BikeRotate>();
        Player player = bike.AddComponent<Player>();
        // A plain Collider2D, not a box: Engine's overlap test only looks at BoxCollider2D, so
        // Engine reports contacts for the body and wheels only through Touch, which the host's
        // touch command calls.
        bike.AddComponent<Collider2D>();

        foreach (string name in new[] { "Up", "Down" })
        {
            // Up sits one unit above the root and Down one below, each with its own body and the
            // same drag.
            Rigidbody2D part = Child(bike, name, 0f, name == "Up" ? 1f : -1f).AddComponent<Rigidbody2D>();
            part.drag = 2.5f;
        }
        GameObject frontWheel = Child(bike, "FrontWheel", 2.18f, -0.84f);
        frontWheel.AddComponent<Collider2D>().isTrigger = true;
        frontWheel.AddComponent<TouchGroundFW>();
        frontWheel.AddComponent<WheelRotate>();
        GameObject rearWheel = Child(bike, "RearWheel", -2.2f, -0.96f);
        rearWheel.AddComponent<Collider2D>().isTrigger = true;
        rearWheel.AddComponent<TouchGroundRW>();
        rearWheel.AddComponent<WheelRotate>();
        GameObject dirt = Child(bike, "Dirt", -2.2f, -1.5f);
        dirt.AddComponent<Animator>();
        dirt.AddComponent<Dirt>();
        player.playerBody = Child(bike, "PlayerBody", 0f, 1f).transform;
        Engine.KeepOutOfScene(bike);
        return bike;
    }

    static GameObject Prefab(string name, string tag, Vector2 size, bool trigger)
    {
        GameObject prefab = new GameObject(name) { tag = tag };
        Box(prefab, size, trigger);
        Engine.KeepOutOfScene(prefab);
        return prefab;
    }

    static void Box(GameObject go, Vector2 size, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = size;
        // Engine tests overlap around the object's own position, taking this size as full width
        // and height.
        box.isTrigger = trigger;
    }

    static GameObject Child(GameObject parent, string name, float x, float y, params Type[] types)
    {
        GameObject child = new GameObject(name, types);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0f);
        return child;
    }

    /// <summary>Each empty public component field gets the object named after it, made when missing.</summary>
    static void Fill(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Skips fields whose type is not a Component, such as arrays or GameObjects, and those
            // already set.
            if (!typeof(Component).IsAssignableFrom(field.FieldType) || field.GetValue(script) != null) continue;
            GameObject part = GameObject.Find(field.Name);
            if (part == null)
            {
                part = field.FieldType.Namespace == "UnityEngine.UI"
                    ? new GameObject(field.Name, typeof(RectTransform)) : new GameObject(field.Name);
                typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(part, null);
            }
            field.SetValue(script, typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(field.FieldType).Invoke(part, null));
        }
    }
}
