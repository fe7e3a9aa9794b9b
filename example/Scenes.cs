// The host's part of the engine (a stand-in, as the engine is): builds each scene's objects, with
// the names, tags, components and fields that a scene file would set. Art is blank: textures,
// materials and clips are named for what they stand for.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public static bool s_bFirst;

	public static void Build(int scene)
	{
		Engine.Out.WriteLine("scene " + scene);
		if (s_bFirst)
		{
			s_bFirst = false;
			GameObject settings = Make("PlayerSettingsObject", tag: "PlayerSettings");
			settings.AddComponent<PlayerSettingsScript>();
			AudioSource music = settings.AddComponent<AudioSource>();
			music.clip = Clip("menu music", 60);
			music.loop = true;
		}
		switch (scene)
		{
			case 0: SplashScene(); break;
			case 1: MainMenuScene(); break;
			case 2: OptionsScene(); break;
			case 3: PitCrewScene(); break;
			case 5: ResultsScene(); break;
			case 6: GradeSelectScene(); break;
			case 7: CarSelectScene(); break;
			case 8: TrackSelectScene(); break;
			case 24: Extras.SetupMenu(); break;
			case 25: Extras.EquationTester(); break;
			case 26: Extras.PhysicsCar(); break;
			case 27: Extras.NodeChecker(); break;
			default:
				if (scene == 4 || (scene >= 9 && scene <= 23)) Race.Build(scene);
				else Debug.LogError("no scene " + scene);
				break;
		}
	}

	public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>A named button: a collider box the camera's rays can hit.</summary>
	public static GameObject Button(string name, float x, float y, Transform parent = null)
	{
		GameObject go = Make(name, x, y, 0, parent);
		go.AddComponent<BoxCollider>().size = new Vector3(1.6f, 0.8f, 0.2f);
		return go;
	}

	public static GameObject Pic(GameObject go, string material)
	{
		go.AddComponent<Renderer>().material = new Material(material);
		return go;
	}

	public static GUIText Text(string name, string text, float x = 0, float y = 0, Transform parent = null)
	{
		GUIText t = Make(name, x, y, 0, parent).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	public static AudioClip Clip(string name, float length = 0.5f) { return new AudioClip(name, length); }

	public static T[] Many<T>(int count, System.Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items[i] = make(i);
		return items;
	}

	public static GameObject Camera(float x = 0, float y = 0)
	{
		GameObject go = Make("Main Camera", x, y, -10, tag: "MainCamera");
		go.AddComponent<Camera>();
		return go;
	}

	static Animator Shine()
	{
		GameObject go = Make("Shine");
		go.SetActive(false);
		return go.AddComponent<Animator>();
	}

	/// <summary>The menu's camera and its script, on an object with an AudioSource.</summary>
	public static T Menu<T>() where T : MonoBehaviour, new()
	{
		Camera();
		GameObject go = Make(typeof(T).Name);
		go.AddComponent<AudioSource>().playOnAwake = false;
		return go.AddComponent<T>();
	}

	static GameObject[] NoStars()
	{
		return Many(3, i => Pic(Make("NoStar" + i, i - 1, 3), "no star"));
	}

	static void SplashScene()
	{
		SplashScreenScript s = Menu<SplashScreenScript>();
		s.m_goSplashScreenGraphic = Pic(Make("SplashGraphic"), "splash");
		s.m_goTitleScreenGraphin = Pic(Make("TitleGraphic"), "title");
	}

	static void MainMenuScene()
	{
		MainMenu m = Menu<MainMenu>();
		Button("StartButton", 0, 2);
		m.m_goPractice = Button("PracticeButton", 0, 1);
		Button("OptionsButton", 0, 0);
		Button("PitCrewButton", 0, -1);
		Button("ExitButton", 0, -2);
		m.m_acButtonPressed = Clip("button");
		m.m_animShine = Shine();
	}

	static void OptionsScene()
	{
		OptionsMenu m = Menu<OptionsMenu>();
		Button("Back", -6, -4);
		m.m_goSoundButtons = new[] { Pic(Button("SoundOns", -2, 1), "sound on lit"), Pic(Button("SoundOff", 2, 1), "sound off dim") };
		m.m_goMusicButtons = new[] { Pic(Button("MusicOn", -2, -1), "music on lit"), Pic(Button("MusicOff", 2, -1), "music off dim") };
		string[] names = { "sound on lit", "sound on dim", "sound off dim", "sound off lit", "music on lit", "music on dim", "music off dim", "music off lit" };
		m.m_MatTextures = Many(8, i => new Material(names[i]));
		m.m_acSFXS = new[] { Clip("click"), Clip("back") };
		m.m_animShine = Shine();
	}

	static void PitCrewScene()
	{
		PitcrewScript m = Menu<PitcrewScript>();
		m.m_goTextObjects = Many(5, i => Text("Credits" + i, "credits line " + i, 0, -8 + 4 * i).gameObject);
		Button("BackButton", -6, -4);
		m.m_engineSound = Clip("engine");
		m.m_animShine = Shine();
	}

	static void ResultsScene()
	{
		EndMenuScript m = Menu<EndMenuScript>();
		m.m_guiTimeText = Text("TimeText", "");
		m.m_guiPositionText = Text("PositionText", "");
		m.m_guiCorrectText = Text("CorrectText", "");
		m.m_goNoStars = NoStars();
		Button("BackButton", -3, -3);
		Button("RestartButton", 3, -3);
		m.m_acMenuAudio = Clip("menu click");
		m.m_animShine = Shine();
	}

	static void GradeSelectScene()
	{
		GradeSelectScript m = Menu<GradeSelectScript>();
		string[] grades = { "First", "Second", "Third", "Forth", "Fifth" };
		for (int i = 0; i < 5; i++) Button(grades[i], -4 + 2 * i, 2);
		Button("Back", -6, -4);
		m.m_goSecondBackground = Pic(Make("ConfirmBackground", 0, 0, 1), "confirm background");
		Button("SelectButton", 0, -2, m.m_goSecondBackground.transform);
		m.m_acButtonPressed = Clip("button");
		m.m_animShine = Shine();
	}

	static void CarSelectScene()
	{
		CarSelectScript m = Menu<CarSelectScript>();
		m.m_goCarsInScene = Many(16, i => Pic(Make("Car" + i), "car " + i));
		foreach (GameObject car in m.m_goCarsInScene) car.SetActive(false);
		m.m_textCarTextures = Many(16, i => new Texture("car " + i));
		m.m_goPlayerCar = Pic(Make("PlayerCar", -4, -2), "player car");
		m.m_goAICar = Pic(Make("AICar", 4, -2), "opponent car");
		m.m_goPedistal = Make("Pedestal", 0, -1.5f);
		Button("ArrowLeft", -3, 0);
		Button("ArrowRight", 3, 0);
		Button("BackButton", -6, -4);
		m.m_goSelectButton = Button("SelectButton", 0, -3);
		m.m_goDoneButton = Button("DoneButton", 0, -3);
		m.m_goDoneButton.SetActive(false);
		m.m_acSoundClips = new[] { Clip("click"), Clip("back") };
		m.m_animShine = Shine();
	}

	static void TrackSelectScene()
	{
		TrackSelect m = Menu<TrackSelect>();
		m.m_goTrackPlane = Pic(Make("TrackPlane", 0, 1, 1), "track picture");
		m.m_goLock = Pic(Make("Lock", 0, 1, 0.5f), "lock");
		m.m_guiLockNumber = Text("LockNumber", "", 0, 0, m.m_goLock.transform);
		m.m_guiStarsCollected = Text("StarsCollected", "", 5, 4);
		m.m_goNoStars = NoStars();
		Button("ArrowLeft", -4, 1);
		Button("ArrowRight", 4, 1);
		m.m_goTrackDayNight = new[] { Pic(Button("Day", -2, -2), "day lit"), Pic(Button("Night", 2, -2), "night dim") };
		Button("Start", 0, -3.5f);
		Button("Back", -6, -4);
		m.m_maTypeRaceTexture = new[] { new Material("day lit"), new Material("day dim"), new Material("night lit"), new Material("night dim") };
		m.m_taTrackPics = Many(15, i => new Texture("track " + i));
		m.m_acMenuAudio = new[] { Clip("click"), Clip("go", 1.5f) };
		m.m_animShine = Shine();
	}
}
