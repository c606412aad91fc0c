// The game's levels, built in code in place of Unity's scene files: every object that the scripts
// look up, named as they look it up. Art is blank placeholders: textures with names only and
// audio clips with a name and a length.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>The scripts that tune each car in a race and run its garage panel, by prefs "macchina".</summary>
	static readonly System.Type[] cars = { typeof(start_car), typeof(FB_car), typeof(accel_car), typeof(agil_car), typeof(speed_car) };

	public static void Register()
	{
		Engine.AddLevel(0, "menu", Menu);
		Engine.AddLevel(1, "splash", Splash);
		for (int i = 2; i <= 11; i++)
			Engine.AddLevel(i, "track " + (i - 1), Track);
		Engine.AddLevel(12, "quitscreen", QuitScreen);
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Texture2D Blank(string name) { return new Texture2D(1, 1) { name = name }; }

	static AudioSource Sound(GameObject g, string clip, float length, bool loop = false)
	{
		var a = g.AddComponent<AudioSource>();
		a.clip = new AudioClip(clip, length);
		a.loop = loop;
		return a;
	}

	static BoxCollider Box(GameObject g, float w, float h, float d, bool trigger)
	{
		var b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(w, h, d);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>A car's tuning and garage script, with its skin, colour and rim textures and materials.</summary>
	static MonoBehaviour Tuning(GameObject car, int index)
	{
		var script = (MonoBehaviour)car.AddComponent(cars[index]);
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.FieldType == typeof(Texture[]))
				f.SetValue(script, Enumerable.Range(0, f.Name.Contains("cerchioni") ? 5 : 6).Select(i => (Texture)Blank(f.Name + " " + i)).ToArray());
			else if (f.FieldType == typeof(Material))
				f.SetValue(script, new Material { name = car.name + " " + f.Name });
			else if (f.FieldType == typeof(GUISkin))
				f.SetValue(script, new GUISkin());
		return script;
	}

	static void Menu()
	{
		var menu = Make("Main Camera").AddComponent<carica>();
		menu.skin = new GUISkin();
		menu.macchine = Enumerable.Range(0, cars.Length).Select(i => Make("car " + i)).ToArray();
		for (int i = 0; i < cars.Length; i++)
			Tuning(menu.macchine[i], i);
		Sound(Make("Plane"), "click", 0.2f);
		Sound(Make("Sole"), "ding", 0.5f);
	}

	static void Splash()
	{
		var splash = Make("splash").AddComponent<splashscreen>();
		splash.Image1 = Blank("Image1");
		splash.Image2 = Blank("Image2");
		splash.Image3 = Blank("Image3");
	}

	static void QuitScreen()
	{
		Make("quit").AddComponent<quistcript>();
	}

	/// <summary>
	/// One layout for the ten tracks: a straight road along +z with the finish line at z = 0,
	/// three ports further on, and a teleport at the end back to just before the line, so that
	/// driving straight laps the track.
	/// </summary>
	static void Track()
	{
		var ground = Make("ground", 0, -0.5f, 200);
		Box(ground, 400, 1, 1000, false);
		ground.AddComponent<EasyRoads3DTerrainID>().terrainid = "ground";

		var finish = Make("finish");
		Box(finish, 40, 10, 4, true);
		var line = finish.AddComponent<JFinish>();
		line.skin = new GUISkin();
		line.ports = new[] { 100f, 200f, 300f }.Select((z, i) =>
		{
			var port = Make("port " + (i + 1), 0, 0, z);
			Box(port, 40, 10, 4, true);
			var p = port.AddComponent<JPort>();
			if (i == 1) port.AddComponent<aggiungitempo>();
			return p;
		}).ToArray();
		var teleport = Make("teleport", 0, 0, 400);
		Box(teleport, 60, 10, 4, true);
		teleport.AddComponent<JTeleport>().dest = Make("teleport dest", 0, 0, -20).transform;

		var obstacle = Make("obstacle", 8, 1, 150);
		Box(obstacle, 4, 2, 4, false);
		obstacle.tag = "Bullet";

		// the car rests on its suspension: 1 - 9.81 / 64 above the ground
		float ride = 1 - 9.81f / 64;
		Make("direction", 0, ride, 50).tag = "direzione";
		var car = Make("car", 0, ride, -20);
		car.tag = "macchina";
		car.AddComponent<Rigidbody>().mass = 100;
		Box(car, 2, 1, 4, false);
		Sound(car, "engine", 2, true).Play();
		Tuning(car, PlayerPrefs.GetInt("macchina", 0));
		var driven = car.AddComponent<JControlledCar>();
		driven.tracce = Make("tracce", 0, -0.8f, -1.5f, car);
		driven.luci = Make("luci", 0, 0, -2, car);
		driven.retro = Make("retro", 0, 0, -2, car);
		Make("bersagliocameraDavanti", 0, 1, 3, car);
		Make("bersagliocameraMuso", 0, 0.5f, 2, car);
		Make("rear axle", 0, -0.5f, -1.5f, car).AddComponent<posiziona>();

		var hud = Make("CAMERE").AddComponent<selezionatore>();
		Sound(hud.gameObject, "click", 0.2f);
		hud.skin = new GUISkin();
		hud.gira = Blank("reset");
		hud.pausabottone = Blank("pause");
		hud.bottonecamera = Blank("camera");
		hud.play = Blank("play");
		hud.music1 = new AudioClip("music 1", 120);
		hud.music2 = new AudioClip("music 2", 120);

		var sun = Make("Sun", 0, 50, 0);
		sun.AddComponent<Light>();
		Sound(sun, "skid", 3);
		var time = sun.AddComponent<orario>();
		time.giorno = new Flare { name = "day flare" };
		time.notte = new Flare { name = "night flare" };
		time.skymattina = new Material { name = "sky morning" };
		time.skygiorno = new Material { name = "sky day" };
		time.skytramonto = new Material { name = "sky sunset" };
		time.skynotte = new Material { name = "sky night" };
		Make("luci notte");

		Make("DirectionDisplay").AddComponent<JShowDirection>().direzione = new GUIStyle();
		Make("PlayerSpawn", 0, -50, 0);
		Sound(Make("CAMERA PISTA"), "countdown", 1);
		Sound(Make("CONTAGIRI"), "music", 120);
		Make("Analytics").AddComponent<gestorepubblcita>();

		// the touch pads and their screen zones (GUI coordinates on 1280 x 720)
		var controls = Make("CONTROLLI");
		Sound(controls, "hit", 1);
		var pads = controls.AddComponent<FirstPersonControl>();
		pads.sx = Pad("sx", 0, 400, 200, 320);
		pads.dx = Pad("dx", 220, 400, 200, 320);
		pads.slidepad = Pad("slidepad", 0, 400, 420, 320);
		pads.slidejoy = Pad("slidejoy", 0, 400, 420, 320);
		pads.freno = Pad("freno", 860, 400, 200, 320);
		pads.frenotilt = Pad("frenotilt", 860, 400, 200, 320);
		pads.accelleratore = Pad("accelleratore", 1080, 400, 200, 320);

		Make("Main Camera").AddComponent<seguimacchina2d>().target = car.transform;
		Make("CameraFar").AddComponent<seguimacchina2d>().target = car.transform;
		Make("CameraMuso").AddComponent<FollowTransformMuso>();
		Make("CameraDavanti").AddComponent<FollowTransformDavanti>();

		var speed = Make("speedometer").AddComponent<JDisplaySpeed>();
		speed.dials = Enumerable.Range(1, 3).Select(i => Make("dial " + i, 0, 0, 0, speed.gameObject).transform).ToArray();
		Make("rpm").AddComponent<JDisplayRPM>();
		Make("gear").AddComponent<JDisplayGear>();
		Make("gear mode").AddComponent<JDisplayGearMode>().car = driven;
		Make("drive").AddComponent<JDisplayDrive>().car = driven;
		Make("flip back").AddComponent<JFlipBack>();
	}

	static Joystick Pad(string name, float x, float y, float w, float h)
	{
		var pad = Make(name).AddComponent<Joystick>();
		pad.zone = new Rect(x, y, w, h);
		return pad;
	}
}
