// The host's part of the engine (a stand-in, as the engine is): the scenes no build holds, reached
// with --scene: the setup menu, the equation tester, the physics car and the node checker.
using UnityEngine;
using static Scenes;

public static class Extras
{
	public static void SetupMenu()
	{
		SetupMenuScript m = Menu<SetupMenuScript>();
		Transform grade = (m.m_goGradeSelect = Make("GradePage")).transform;
		string[] grades = { "FirstGrade", "SecondGrade", "ThirdGrade", "ForthGrade", "FifthGrade" };
		for (int i = 0; i < 5; i++) Button(grades[i], -4 + 2 * i, 2, grade);
		Button("BackButton", -6, -4, grade);

		Transform cars = (m.m_goCarSelect = Make("CarPage")).transform;
		m.m_goMainCarPlane = Pic(Make("MainCarPlane", 0, 1, 1, cars), "main car");
		m.m_goPlayerPlane = Pic(Make("PlayerPlane", -4, 1, 1, cars), "player car");
		m.m_goOppPlane = Pic(Make("OppPlane", 4, 1, 1, cars), "opponent car");
		m.m_goVSText = Text("VSText", "VS", 0, 3, cars).gameObject;
		Button("LeftArrow", -3, -1, cars);
		Button("RightArrow", 3, -1, cars);
		m.m_goCarSelectButton = Button("SelectButton", 0, -3, cars);
		m.m_goCarReadyButton = Button("ReadyButton", 0, -3, cars);
		Button("BackButton", -6, -4, cars);

		Transform track = (m.m_goTrackSelect = Make("TrackPage")).transform;
		m.m_goTrackPicPlane = Pic(Make("TrackPicPlane", 0, 1, 1, track), "track picture");
		Button("LeftArrow", -3, 1, track);
		Button("RightArrow", 3, 1, track);
		m.m_goTrackSelectButton = Button("TrackSelectButton", 0, -3, track);
		m.m_goTrackReadyButton = Button("StartButton", 0, -3, track);
		m.m_goDayPlane = Pic(Button("Day", -2, -1.5f, track), "day");
		m.m_goNightPlane = Pic(Button("Night", 2, -1.5f, track), "night");
		Button("BackButton", -6, -4, track);

		foreach (GameObject go in new[] { m.m_goCarSelect, m.m_goTrackSelect, m.m_goPlayerPlane, m.m_goOppPlane, m.m_goVSText, m.m_goCarReadyButton, m.m_goTrackReadyButton })
			go.SetActive(false);
		m.m_acButtonPressed = Clip("button");
		m.m_texaCarPictures = Many(16, i => new Texture("car " + i));
		m.m_texaFirstGradeTracks = Many(4, i => new Texture("first grade track " + i));
		m.m_texaDayNight = new[] { new Texture("day dim"), new Texture("day lit"), new Texture("night dim"), new Texture("night lit") };
	}

	public static void EquationTester()
	{
		Camera();
		GameObject tester = Make("Tester");
		tester.AddComponent<BoxCollider>();
		tester.AddComponent<GUIText>();
		tester.AddComponent<TestingMath>().OtherTxt = Text("OtherTxt", "", 0, 3);
	}

	public static void PhysicsCar()
	{
		Camera();
		GameObject body = Make("Body", 0, 1, 0);
		Rigidbody rb = body.AddComponent<Rigidbody>();
		rb.mass = 1500;
		rb.velocity = new Vector3(0, 0, 10);
		body.AddComponent<AerodynamicResistance>();
		Wheel[] wheels = Many(2, i => Make(i == 0 ? "WheelL" : "WheelR", i == 0 ? -1 : 1, i == 0 ? -0.5f : -0.45f, 0, body.transform).AddComponent<Wheel>());
		body.AddComponent<AntiRollBarController>().m_waWheelColliders = Many(2, i => wheels[i].gameObject.AddComponent<WheelCollider>());
		AntiRollBar bar = body.AddComponent<AntiRollBar>();
		bar.wheel1 = wheels[0];
		bar.wheel2 = wheels[1];
		Make("Ground", 0, -0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(20, 1, 2000);
	}

	public static void NodeChecker()
	{
		Camera();
		Transform line = Make("RacingLineA").transform;
		Transform a = Make("Node000", 0, 0.1f, 0, line).transform;
		Transform b = Make("Node001", 3, 0.1f, 4, line).transform;
		b.localEulerAngles = new Vector3(0, 15, 0);
		GameObject checker = Make("NodeChecker");
		DistanceChecker distance = checker.AddComponent<DistanceChecker>();
		distance.objectOne = a;
		distance.objectTwo = b;
		RotationChecker rotation = checker.AddComponent<RotationChecker>();
		rotation.objectA = a;
		rotation.objectB = b;
	}
}
