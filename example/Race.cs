// The host's part of the engine (a stand-in, as the engine is): builds the race scene, one closed
// track for every race index, and on scene 4 the practice race with its tutorial.
using System.Collections.Generic;
using UnityEngine;
using static Scenes;

public static class Race
{
	const float RADIUS = 30, LANE = 2, GAP = 50, DEG = (float)(System.Math.PI / 180);

	struct Point { public Vector3 pos; public float yaw; }

	static Vector3 Right(float yaw)
	{
		float r = yaw * DEG;
		return new Vector3((float)System.Math.Cos(r), 0, -(float)System.Math.Sin(r));
	}

	/// <summary>
	/// The centre line, clockwise seen from above: up the first straight (x 0, heading +z), a right
	/// turn, down the second straight (x 60), a right turn back to the start.
	/// </summary>
	static List<Point> Path(float length)
	{
		List<Point> path = new List<Point>();
		for (float z = 0; z < length; z += 10) path.Add(new Point { pos = new Vector3(0, 0.1f, z), yaw = 0 });
		for (float a = 0; a < 360; a += 15)
		{
			if (a == 180)
				for (float z = length; z > 0; z -= 10) path.Add(new Point { pos = new Vector3(2 * RADIUS, 0.1f, z), yaw = 180 });
			float r = a * DEG, zc = a < 180 ? length : 0;
			path.Add(new Point { pos = new Vector3(RADIUS - RADIUS * (float)System.Math.Cos(r), 0.1f, zc + RADIUS * (float)System.Math.Sin(r)), yaw = a });
		}
		return path;
	}

	static Transform Line(string name, Transform parent, List<Point> path, float side)
	{
		Transform line = Make(name, parent: parent).transform;
		for (int i = 0; i < path.Count; i++)
		{
			Transform node = Make("Node" + i.ToString("000"), parent: line).transform;
			node.localPosition = path[i].pos + Right(path[i].yaw) * side;
			node.localEulerAngles = new Vector3(0, path[i].yaw, 0);
		}
		return line;
	}

	static GameObject Trigger(GameObject go, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
		return go;
	}

	public static void Build(int scene)
	{
		int nTrack = scene == 4 ? 0 : scene - 9;
		FileReadWrite.SetQuestionsPerTrackArray();
		int nGroups = FileReadWrite.questionsPerTrack[nTrack] / 3;
		int nFirst = (nGroups + 1) / 2;
		float fLength = 40 + GAP * nFirst;

		// The game manager comes first: its Awake picks and activates the cars.
		GameObject gm = Make("GameManager", tag: "GameManager");
		GameManagerScript gms = gm.AddComponent<GameManagerScript>();
		gm.AddComponent<InputControllerScript>();
		MusicGeneratorScript music = gm.AddComponent<MusicGeneratorScript>();
		music.m_acSoundTracks = new List<AudioClip> { Clip("race music 1", 90), Clip("race music 2", 90) };
		gm.AddComponent<AudioSource>().playOnAwake = false;
		gm.AddComponent<DebugScript>();
		gm.AddComponent<Rigidbody>().isKinematic = true;
		gms.m_nLapCount = 3;
		gms.m_goCheckPoint = Trigger(Make("LapLine", 0, 0.1f, 5, gm.transform), new Vector3(12, 4, 2));
		gms.m_acCountDown = Clip("countdown", 3);
		gms.m_acRightAnswer = Clip("right answer");
		gms.m_acWrongAnswer = Clip("wrong answer");
		gms.m_acBoost = Clip("boost");

		// Made before the cars, so that the tutorial's Update stops them before they move.
		GameObject camera = Camera(0, 500);

		GameObject hud = Make("HUD", tag: "HUD");
		hud.AddComponent<HUDScript>().m_aCheats = new[] { new Texture2D("+"), new Texture2D("-"), new Texture2D("x") };
		foreach (string part in new[] { "MathEquation", "Checkpoints", "Position", "Time", "Lap", "Speed" })
		{
			Transform element = Make(part + "GUI", parent: hud.transform).transform;
			if (part != "Speed") Make(part + "GUITexture", parent: element).AddComponent<GUITexture>();
			Text(part + "GUIText", "", 0, 0, element);
			Text(part + "DropText", "", 0, 0, element);
		}
		Transform cheats = Make("CheatLanesGUI", parent: hud.transform).transform;
		Make("LeftLaneTexture", parent: cheats).AddComponent<GUITexture>();
		Make("RightLaneTexture", parent: cheats).AddComponent<GUITexture>();
		GUIText instructions = Text("InstructionsGUIText", "tilt into the lane of the right sign", 0, 0, Make("InstructionsGUI", parent: hud.transform).transform);
		instructions.enabled = false;

		Make("EquationManager", tag: "EquationManager").AddComponent<MathEquationManagerScript>();
		Make("CheckpointManager", tag: "CheckpointManager").AddComponent<CheckpointManagerScript>();

		List<Point> path = Path(fLength);
		GameObject lines = Make("RacingLines");
		DrawLineScript draw = lines.AddComponent<DrawLineScript>();
		Transform lineA = draw.m_tRacingLineA = Line("RacingLineA", lines.transform, path, -LANE);
		Transform lineB = draw.m_tRacingLineB = Line("RacingLineB", lines.transform, path, LANE);
		Transform playerTarget = Make("PlayerTarget").transform;
		playerTarget.position = lineA.Find("Node001").position;
		Transform aiTarget = Make("AITarget").transform;
		aiTarget.position = lineB.Find("Node001").position;

		// Checkpoint groups in path order: the first straight upwards, then the second downwards.
		Material[] mats = { new Material("red tube"), new Material("green tube"), new Material("blue tube") };
		for (int i = 0; i < nGroups; i++)
		{
			bool bFirst = i < nFirst;
			float z = bFirst ? 45 + GAP * i : fLength - 45 - GAP * (i - nFirst);
			GameObject group = Make("Checkpoint" + i, bFirst ? 0 : 2 * RADIUS, 0.1f, z, tag: "CheckpointGroup2");
			CheckpointGroupScript cgs = group.AddComponent<CheckpointGroupScript>();
			cgs.m_MaterialRed = mats[0];
			cgs.m_MaterialGreen = mats[1];
			cgs.m_MaterialBlue = mats[2];
			Vector3 right = Right(bFirst ? 0 : 180) * LANE;
			foreach (string tube in new[] { "RightTube", "LeftTube" })
			{
				GameObject t = Trigger(Make(tube, parent: group.transform), new Vector3(3, 4, 4));
				t.transform.localPosition = tube == "RightTube" ? right : -right;
				t.AddComponent<Renderer>();
				t.AddComponent<SingleCylinderScript>();
			}
		}

		GameObject playerGarage = gms.m_goPlayerGarage = Make("PlayerGarage");
		GameObject aiGarage = gms.m_goAIGarage = Make("AIGarage");
		for (int i = 0; i < 16; i++)
		{
			gms.m_atPlayerCars.Add(Car("PlayerCar" + i, playerGarage.transform, lineA, lineB, playerTarget, true, scene == 4));
			gms.m_atAICars.Add(Car("AICar" + i, aiGarage.transform, lineA, lineB, aiTarget, false, false));
		}

		GameObject gauge = Make("DriftGauge");
		DriftMeter dm = Make("DriftMeter").AddComponent<DriftMeter>();
		dm.m_goDriftMeter = gauge;
		dm.m_goDriftNeedle = Make("DriftNeedle", parent: gauge.transform);

		gms.m_goPauseMenu = Make("PauseMenu", 0, 500);
		Button("Resume Button", 0, 1.5f, gms.m_goPauseMenu.transform);
		Button("Restart Button", 0, 0, gms.m_goPauseMenu.transform);
		Button("Exit Button", 0, -1.5f, gms.m_goPauseMenu.transform);
		gms.m_goPauseMenu.SetActive(false);
		gms.m_goDayBox = Make("DayBox");
		gms.m_goDayBox.SetActive(false);
		gms.m_goNightBox = Make("NightBox");
		gms.m_goNightBox.SetActive(false);

		if (scene == 4) Tutorial(camera, hud, dm.m_goDriftNeedle, fLength, gms.m_atPlayerCars);
	}

	/// <summary>The tutorial on the camera, its 15 step panels, and the stop markers in path order.</summary>
	static void Tutorial(GameObject camera, GameObject hud, GameObject needle, float length, List<GameObject> cars)
	{
		TutorialMode tm = camera.AddComponent<TutorialMode>();
		tm.m_bStopRace = true;
		tm.m_goTutorialSteps = Many(15, i => Text("TutorialStep" + i, "tutorial step " + i).gameObject);
		foreach (GameObject step in tm.m_goTutorialSteps) step.SetActive(false);
		tm.m_goDriftNeedle = needle;
		tm.m_goMathEquation = hud.transform.Find("MathEquationGUI").gameObject;
		tm.m_acStartClip = Clip("tutorial start", 3);
		Vector3[] stops = { new Vector3(0, 0.1f, 20), new Vector3(0, 0.1f, 70), new Vector3(0, 0.1f, 170), new Vector3(0, 0.1f, length - 20),
			new Vector3(2 * RADIUS, 0.1f, length - 20), new Vector3(2 * RADIUS, 0.1f, length - 120), new Vector3(2 * RADIUS, 0.1f, 20) };
		GameObject[] markers = Many(7, i => Trigger(Make("Stop" + (i + 1), stops[i].x, stops[i].y, stops[i].z), new Vector3(12, 4, 2)));
		foreach (GameObject car in cars) car.GetComponent<TutorialHelper>().m_goStopObjects = markers;
	}

	static GameObject Car(string name, Transform garage, Transform lineA, Transform lineB, Transform target, bool player, bool tutorial)
	{
		GameObject car = Pic(Make(name, player ? -LANE : LANE, 0.1f, -1, garage, player ? "Player" : "AICar"), name);
		Transform[] wheels = Many(4, i => Make((i < 2 ? "Front" : "Rear") + "Wheel" + (i % 2 == 0 ? "L" : "R"), i % 2 == 0 ? -0.8f : 0.8f, 0, i < 2 ? 1.2f : -1.2f, car.transform).transform);
		Transform chassis = Make("Chassis", parent: car.transform).transform;
		PathFollowController path;
		if (player)
		{
			PlayerInputController pic = car.AddComponent<PlayerInputController>();
			pic.m_taFrontWheels = new[] { wheels[0], wheels[1] };
			pic.m_tObjectMoveTowards = target;
			pic.m_tCarChass = chassis;
			pic.m_goFlames = Make("Flames", parent: car.transform);
			pic.m_goFlames.SetActive(false);
			pic.m_goBoost = Make("Boost", parent: car.transform);
			pic.m_goBoost.SetActive(false);
			path = car.AddComponent<PathFollowController>();
			car.AddComponent<Rigidbody>().isKinematic = true;
			car.AddComponent<AudioSource>().playOnAwake = false;
			car.AddComponent<RotateWheels>().m_taWheelGraphics = wheels;
			Make("BottomCollider", parent: car.transform).AddComponent<BoxCollider>().size = new Vector3(1, 1, 2);
			if (tutorial) car.AddComponent<TutorialHelper>();
		}
		else
		{
			AutonomousController ai = car.AddComponent<AutonomousController>();
			ai.m_taFrontWheels = new[] { wheels[0], wheels[1] };
			ai.m_taDriftParticles = Many(2, i => Make("Drift" + i, parent: car.transform).transform);
			foreach (Transform drift in ai.m_taDriftParticles) drift.gameObject.AddComponent<ParticleSystem>();
			ai.m_tObjectMoveTowards = target;
			ai.m_tCarChass = chassis;
			path = car.AddComponent<PathFollowController>();
			path.m_nLaneChoice = 1;
		}
		path.m_tRacingLineA = lineA;
		path.m_tRacingLineB = lineB;
		path.m_tNextNodeMarker = target;
		car.SetActive(false);
		return car;
	}
}
