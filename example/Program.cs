// The example does the engine's part: it holds the game's scenes as code, as Unity's scene files
// would, and its Main plays a short game through the scripts, printing what each step did.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Host.scenes["MenuScreen"] = MenuScreen;
		Host.scenes["Level1"] = () => Level("Level1", "Level2");
		Host.scenes["Level2"] = () => Level("Level2", "MenuScreen");
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	static void MenuScreen()
	{
		var root = Make("UI Root");
		root.AddComponent<initwelcome>();
		var add = Make("add", root);
		Make("play", add).AddComponent<openPlay>().btn = "play";
		Make("close", add).AddComponent<openPlay>().btn = "close";
		Make("download", root);
		Make("Level1", root).AddComponent<LoadScene>().SceneName = "Level1";
		Make("Quit", root).AddComponent<LoadScene>().SceneName = "Quit";
	}

	static void Level(string current, string next)
	{
		var camera = Make("MainCamera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CarCameras>();
		var truck = Make("Truck", null, "Truck");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Drivetrain>();
		truck.AddComponent<MobileCarController>();
		Make("Inner", truck, "TruckInnerCollider").AddComponent<Collider>();
		Make("Hitch", truck, "TrailerConnectCollider").AddComponent<Collider>();
		var trailer = Make("Trailer", null, "TruckWithTrailer");
		trailer.transform.position = new Vector3(3, 0, 20);
		trailer.AddComponent<Rigidbody>().isKinematic = true;
		trailer.AddComponent<Collider>().size = new Vector3(3, 4, 12);
		var hitch = Make("HitchTrigger").AddComponent<TrailerConnect>();
		hitch.truck = truck;
		hitch.trailer = trailer;
		hitch.gameObject.AddComponent<Collider>();
		Make("GoalWay").AddComponent<Waypoint>().DisplayStyle = Waypoint.Display.Hidden;
		Make("TrailerWay").AddComponent<Waypoint>();
		var goal = Make("Goal");
		goal.transform.position = new Vector3(3, 0, 60);
		goal.AddComponent<GoalDetect>();
		goal.AddComponent<Rigidbody>();
		goal.AddComponent<Collider>();
		Make("Obstacle").AddComponent<Engel>().gameObject.AddComponent<Collider>();
		var city = Make("City").AddComponent<LoadCity>();
		city.y = -1;
		city.z = 40;
		Make("Controls").AddComponent<CameraControl>();
		var ui = Make("UIMenus");
		var timer = Make("Timer", ui).AddComponent<Timer>();
		timer.tm = timer.gameObject.AddComponent<UILabel>();
		timer.timeIsUpMenu = Menu(ui, "TimeUpMenu", "Untagged", false, current, next, "Restart", "Menu");
		var progress = Make("Progress", Make("GoalPercentage", ui, "GoalPercentage"), "GoalProgress");
		progress.AddComponent<UISlider>();
		Make("Label", Make("Thumb", progress)).AddComponent<UILabel>();
		Make("TrailerConnectText", ui, "TrailerConnectText").AddComponent<UILabel>();
		Menu(ui, "SuccessMenu", "SuccessMenu", true, current, next, "Next", "Restart", "Menu");
		Menu(ui, "CrashMenu", "CrashMenu", true, current, next, "Restart", "Menu");
		Menu(ui, "PauseMenu", "Untagged", false, current, next, "Continue", "Restart", "Menu");
		Make("Camera", ui).AddComponent<TweenRotation>().enabled = false;
	}

	static GameObject Menu(GameObject ui, string name, string tag, bool active, string current, string next, params string[] buttons)
	{
		var menu = Make(name, ui, tag, active);
		foreach (var button in buttons)
		{
			var script = Make(button, menu).AddComponent<MenuScript>();
			script.CurrentLevel = current;
			script.NextLevel = next;
		}
		return menu;
	}

	static void Click(string path)
	{
		System.Console.WriteLine("> " + path);
		GameObject.Find(path).SendMessage("OnClick");
		Host.Frame();
	}

	static void Promo() => System.Console.WriteLine("MenuScreen: promo shown " + (bool)GameObject.Find("UI Root/add") + ", download shown " + (bool)GameObject.Find("UI Root/download"));

	static void Main()
	{
		Register();
		Host.Load("MenuScreen");
		Host.Frame();
		Promo();
		Click("UI Root/add/close");
		Click("UI Root/Level1");
		System.Console.WriteLine("loaded " + Host.scene + ": city at " + GameObject.Find("Sehir(Clone)").transform.position + ", timer " + GameObject.Find("UIMenus/Timer").GetComponent<UILabel>().text);
		Input.axes["Throttle"] = 1;
		for (int i = 0; i < 50; i++)
			Host.Frame();
		var truck = GameObject.Find("Truck");
		System.Console.WriteLine("throttle held 1 s: controller throttle " + truck.GetComponent<MobileCarController>().throttle + ", timer " + GameObject.Find("UIMenus/Timer").GetComponent<UILabel>().text);
		GameObject.Find("HitchTrigger").SendMessage("OnTriggerEnter", GameObject.Find("Truck/Hitch").GetComponent<Collider>());
		Host.Frame();
		var trailer = GameObject.Find("Trailer");
		System.Console.WriteLine("hitched: truck at " + truck.transform.position + ", joint " + (truck.GetComponent<CharacterJoint>() != null) + ", trailer kinematic " + trailer.rigidbody.isKinematic + ", goal marker " + GameObject.Find("GoalWay").GetComponent<Waypoint>().DisplayStyle + ", trigger left " + (bool)GameObject.Find("HitchTrigger"));
		var goal = GameObject.Find("Goal");
		trailer.transform.position = new Vector3(3, 0, 60.5f);
		for (int i = 0; i < 200 && Time.timeScale > 0; i++)
		{
			goal.SendMessage("OnTriggerStay", trailer.GetComponent<Collider>());
			Host.Frame();
		}
		System.Console.WriteLine("parked 2 s: success menu " + (bool)GameObject.Find("UIMenus/SuccessMenu") + ", stars " + (PlayerPrefs.GetInt("Level1_star_1") + PlayerPrefs.GetInt("Level1_star_2") + PlayerPrefs.GetInt("Level1_star_3")) + ", completed " + PlayerPrefs.GetInt("Level1_completed") + ", timeScale " + Time.timeScale);
		Click("UIMenus/SuccessMenu/Menu");
		Promo();
		Click("UI Root/Quit");
		System.Console.WriteLine("quit " + Host.quit);
	}
}
