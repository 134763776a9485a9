// One test per feature, through the example's scenes, with messages sent as the host would.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		Scenes.Register();
		Host.Reset();
	}

	static void Load(string scene)
	{
		Host.Load(scene);
		Host.Frame();
	}

	static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();

	static bool Shown(string path) => GameObject.Find(path) != null;

	static void Send(string path, string message, string collider = null)
	{
		GameObject.Find(path).SendMessage(message, collider == null ? null : Get<Collider>(collider));
		Host.Frame();
	}

	static void Hitch() => Send("HitchTrigger", "OnTriggerEnter", "Truck/Hitch");

	// The trailer at z, over the goal at z 60 (within 6), for that many seconds.
	static void Stay(float z, float seconds)
	{
		GameObject.Find("Trailer").transform.position = new Vector3(3, 0, z);
		for (float t = 0; t < seconds; t += 0.02f)
			Send("Goal", "OnTriggerStay", "Trailer");
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	static int Layer => 1 << LayerMask.NameToLayer("Ignore Camera");

	static Camera MainCamera => Get<Camera>("MainCamera");

	static void Paused()
	{
		Assert.Equal(0, MainCamera.cullingMask & Layer);
		Assert.Contains("AndroidJavaObject currentActivity.Call(reklam)", Host.log);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelStartPlacesTheCityAndHidesTheMenus()
	{
		Load("Level1");
		var city = Get<LoadCity>("City");
		Assert.Equal(new Vector3(city.x, city.y, city.z), GameObject.Find("Sehir(Clone)").transform.position);
		Assert.False(Shown("CrashMenu") || Shown("SuccessMenu") || Shown("GoalPercentage") || Shown("TrailerConnectText"));
		Assert.Equal("90", Get<UILabel>("Timer").text);
	}

	[Fact]
	public void DrivingInputReachesTheControllerAndGears()
	{
		Load("Level1");
		var car = Get<MobileCarController>("Truck");
		var drivetrain = Get<Drivetrain>("Truck");
		foreach (var (axis, value) in new[] { ("Throttle", 1f), ("Brake", 0.5f), ("Horizontal", -1f), ("Handbrake", 0.75f), ("Clutch", 0.25f) })
			Input.axes[axis] = value;
		Input.held.UnionWith(new[] { "StartEngine", "ShiftUp" });
		Frames(5);
		Assert.Equal((1f, 0.5f, -1f, 0.75f, 0.25f, true, 2), (car.throttle, car.brake, car.steering, car.handbrake, car.clutch, car.startEngine, drivetrain.gear));
		Input.held.Clear();
		Host.Frame();
		Input.held.Add("ShiftDown");
		Frames(5);
		Assert.Equal(1, drivetrain.gear);
		drivetrain.shifter = true;
		foreach (var (button, gear) in new[] { ("reverse", 0), ("first", 2), ("sixth", 7), ("ShiftUp", 1) })
		{
			Input.held.Clear();
			Input.held.Add(button);
			Host.Frame();
			Assert.Equal(gear, drivetrain.gear);
		}
	}

	[Fact]
	public void DraggingTurnsAndRaisesTheCamera()
	{
		Load("Level1");
		var cam = Get<CarCameras>("MainCamera");
		Input.held.Add("mouse0");
		foreach (var (x, y) in new[] { (400, 240), (300, 240), (300, 140) })
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Host.Frame();
		}
		Assert.Equal((2f, 1f), (cam.yawAngle, cam.yukseklik));
		Assert.InRange(cam.distance, 1, 16);
		// Within the screen, yukseklik stays within 0 to 17.
		foreach (var (y, yukseklik) in new[] { (1, 17), (479, 0) })
		{
			for (int i = 0; i < 10; i++)
			{
				Input.mousePosition = new Vector3(300, y + i % 2, 0);
				Host.Frame();
			}
			Assert.Equal(yukseklik, cam.yukseklik);
		}
		Assert.DoesNotContain(Host.log, line => line.StartsWith("CameraControl."));
	}

	[Theory]
	[InlineData(true, false, "(0, 1, 20)")]
	[InlineData(false, false, "(3, 1, 0)")]
	[InlineData(true, true, "(7, 1, 9)")]
	public void HitchingJoinsTheTrailer(bool xyonu, bool marker, string truckAt)
	{
		Load("Level1");
		var truck = GameObject.Find("Truck");
		truck.transform.position = new Vector3(0, 1, 0);
		var connect = Get<TrailerConnect>("HitchTrigger");
		connect.xyonu = xyonu;
		if (marker)
			(connect.position = new GameObject("Marker")).transform.position = new Vector3(7, 5, 9);
		Send("HitchTrigger", "OnTriggerEnter", "Truck/Inner");
		Assert.Null(truck.GetComponent<CharacterJoint>());
		Hitch();
		var cam = Get<CarCameras>("MainCamera");
		Assert.Equal((22f, 8f, -5.5f), (cam.distance, cam.height, cam.pitchAngle));
		Assert.Equal(truckAt, truck.transform.position.ToString());
		var trailer = Get<Rigidbody>("Trailer");
		Assert.False(trailer.isKinematic);
		Assert.Same(trailer, truck.GetComponent<CharacterJoint>().connectedBody);
		Assert.Equal(Waypoint.Display.Normal, Get<Waypoint>("GoalWay").DisplayStyle);
		Assert.False(Shown("TrailerWay") || Shown("HitchTrigger") || Shown("Marker"));
	}

	[Theory]
	[InlineData(50, "1111")]
	[InlineData(30, "1101")]
	[InlineData(20, "1001")]
	public void ParkingTwoSecondsEarnsStarsByTimeLeft(float timeLeft, string saved)
	{
		Load("Level1");
		Hitch();
		Get<Timer>("Timer").timer = timeLeft;
		Stay(65, 0.02f);
		Assert.Equal(0.75f, Get<UISlider>("Progress").value);
		Stay(60.5f, 2.1f);
		Assert.Equal(saved, string.Concat(new[] { "star_1", "star_2", "star_3", "completed" }.Select(p => PlayerPrefs.GetInt("Level1_" + p))));
		Assert.True(Shown("SuccessMenu") && !Shown("Timer") && !Shown("GoalPercentage") && Get<TweenRotation>("UIMenus/Camera").enabled);
		Paused();
	}

	[Fact]
	public void NoSuccessUnhitchedOrDriftingOffBeforeTwoSeconds()
	{
		Load("Level1");
		Stay(60.5f, 0.02f);
		Assert.True(Shown("TrailerConnectText") && !Shown("GoalPercentage"));
		Hitch();
		Stay(60.5f, 1);
		Stay(63, 1.5f);
		Assert.True(Shown("GoalPercentage") && !Shown("SuccessMenu"));
		Stay(70, 0.02f);
		Assert.False(Shown("GoalPercentage"));
		// Full score, then out of the bounds or out of the trigger, for the rest of the 2 seconds.
		foreach (var leave in new System.Action[] { () => Stay(70, 0.02f), () => Send("Goal", "OnTriggerExit", "Trailer") })
		{
			Stay(60.5f, 0.02f);
			leave();
			Frames(105);
			Assert.False(Shown("SuccessMenu"));
		}
		Stay(60.5f, 2.1f);
		Assert.True(Shown("SuccessMenu"));
	}

	[Fact]
	public void CrashShowsTheCrashMenuAndPauses()
	{
		Load("Level1");
		Send("Obstacle", "OnTriggerEnter", "Truck/Hitch");
		Assert.False(Shown("CrashMenu"));
		Send("Obstacle", "OnTriggerEnter", "Truck/Inner");
		Assert.True(Shown("CrashMenu") && !Shown("Timer") && Get<TweenRotation>("UIMenus/Camera").enabled);
		Paused();
	}

	[Fact]
	public void TimerCountsDownStandsStillWhenPausedAndTimesUp()
	{
		Load("Level1");
		var label = Get<UILabel>("Timer");
		Frames(75);
		Assert.Equal("88", label.text);
		Time.timeScale = 0;
		Frames(50);
		Assert.Equal("88", label.text);
		Time.timeScale = 1;
		var timer = label.GetComponent<Timer>();
		timer.timer = 0.01f;
		Frames(2);
		Assert.True(Shown("TimeUpMenu") && !Shown("Timer") && timer.timer == 90);
		Paused();
	}

	// As the pause button or a menu would leave the level.
	static void Pause(string menu)
	{
		Host.objects.First(g => g.name == menu).SetActive(true);
		MainCamera.cullingMask &= ~Layer;
		Time.timeScale = 0;
	}

	[Fact]
	public void MenuButtonsResumeRestartAndMove()
	{
		Load("Level1");
		Pause("PauseMenu");
		Send("PauseMenu/Continue", "OnClick");
		Assert.True(!Shown("PauseMenu") && (MainCamera.cullingMask & Layer) != 0 && Time.timeScale == 1);
		Send("Obstacle", "OnTriggerEnter", "Truck/Inner");
		Send("CrashMenu/Restart", "OnClick");
		Assert.True(Host.scene == "Level1" && !Shown("CrashMenu") && Time.timeScale == 1 && Get<UILabel>("Timer").text == "90");
		Pause("SuccessMenu");
		Send("SuccessMenu/Next", "OnClick");
		Assert.True(Host.scene == "Level2" && Time.timeScale == 1);
		Pause("PauseMenu");
		Send("PauseMenu/Menu", "OnClick");
		Assert.True(Host.scene == "MenuScreen" && Time.timeScale == 1);
	}

	[Fact]
	public void SceneButtonsLoadTheirSceneOrQuit()
	{
		Load("MenuScreen");
		Send("Quit", "OnClick");
		Assert.True(Host.quit);
		var button = Get<LoadScene>("UI Root/Level1");
		button.SceneName = "Nowhere";
		Send("UI Root/Level1", "OnClick");
		Assert.True(Host.scene == "MenuScreen" && Host.log.Last().Contains("'Nowhere'"));
		button.SceneName = "Level1";
		Send("UI Root/Level1", "OnClick");
		Assert.Equal("Level1", Host.scene);
	}

	[Fact]
	public void PromoShowsUntilDismissed()
	{
		Load("MenuScreen");
		Assert.True(Shown("add") && !Shown("download"));
		Send("add/play", "OnClick");
		Assert.StartsWith("Application.OpenURL https://", Host.log.Last());
		Assert.True(Shown("add") && PlayerPrefs.GetInt("Show", 1) == 1);
		Send("add/close", "OnClick");
		Assert.True(!Shown("add") && PlayerPrefs.GetInt("Show", 1) == 0);
		Load("MenuScreen");
		Assert.True(!Shown("add") && Shown("download"));
	}
}
