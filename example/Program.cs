// The host's part of the engine (a stand-in, as the engine is): starts the game at a scene, steps
// 60 frames a second of simulated time and reads commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int nScene = 0;
		string sData = "data";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") nScene = int.Parse(args[i + 1]);
			else if (args[i] == "--data") sData = args[i + 1];
		}
		Start(nScene, sData, Console.Out);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Command(line);
		return 0;
	}

	public static void Start(int scene, string dataDir, TextWriter output)
	{
		Engine.Reset();
		Engine.Out = output;
		Application.persistentDataPath = Path.GetFullPath(dataDir);
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.s_bFirst = true;
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel(scene);
	}

	public static void Command(string line)
	{
		string[] parts = line.Trim().Split(' ', 2);
		string sArg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
		switch (parts[0])
		{
			case "click":
				GameObject go = GameObject.Find(sArg);
				if (go == null) { Engine.Out.WriteLine("no active object " + sArg); return; }
				Input.Click(ScreenPoint(go));
				Engine.Step();
				break;
			case "tap":
				GameObject target = sArg.Length > 0 ? GameObject.Find(sArg) : null;
				Input.Tap(target != null ? ScreenPoint(target) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
				Engine.Step();
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(sArg), 0, 0);
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), sArg));
				Engine.Step();
				break;
			case "axis":
				string[] axis = sArg.Split(' ');
				Input.SetAxis(axis[0], Number(axis[1]));
				break;
			case "wait":
				for (int n = (int)Math.Round(Number(sArg) * 60); n > 0 && !Engine.QuitRequested; n--)
					Engine.Step();
				break;
			case "show":
				Show(sArg);
				break;
			case "quit":
				Engine.QuitRequested = true;
				break;
			case "":
				break;
			default:
				Engine.Out.WriteLine("unknown command " + parts[0]);
				break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static Vector3 ScreenPoint(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		return Camera.main.WorldToScreenPoint(go.transform.position + (box == null ? Vector3.zero : box.center));
	}

	static void Show(string name)
	{
		TextWriter o = Engine.Out;
		if (name.Length == 0)
		{
			foreach (GameObject g in Engine.Objects)
				if (g.activeInHierarchy && g.GetComponent<GUIText>() != null && g.GetComponent<GUIText>().enabled)
					o.WriteLine(g.name + ": " + g.GetComponent<GUIText>().text.Replace("\n", " | "));
			return;
		}
		GameObject go = GameObject.Find(name);
		foreach (GameObject g in Engine.Objects)
			if (go == null && g.name == name) go = g;
		if (go == null) { o.WriteLine("no object " + name); return; }
		o.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", rotation " + go.transform.rotation.eulerAngles);
		foreach (GUIText t in go.GetComponentsInChildren<GUIText>())
			o.WriteLine("  text " + t.name + ": " + t.text.Replace("\n", " | ") + (t.enabled ? "" : " (disabled)"));
		Renderer r = go.GetComponent<Renderer>();
		if (r != null)
			o.WriteLine("  renderer " + (r.enabled ? "enabled" : "disabled") + ", material " + (r.sharedMaterial == null ? "none" : r.sharedMaterial.name + ", texture " + (r.sharedMaterial.mainTexture == null ? "none" : r.sharedMaterial.mainTexture.name)));
		GUITexture gt = go.GetComponent<GUITexture>();
		if (gt != null) o.WriteLine("  texture " + (gt.texture == null ? "none" : gt.texture.name));
		AudioSource a = go.GetComponent<AudioSource>();
		if (a != null) o.WriteLine("  sound " + (a.isPlaying ? "playing " + a.clip.name : "stopped") + ", last played " + (a.lastPlayed == null ? "none" : a.lastPlayed.name));
		Rigidbody rb = go.GetComponent<Rigidbody>();
		if (rb != null) o.WriteLine("  velocity " + rb.velocity);
		foreach (Component c in go.GetComponents<MonoBehaviour>())
			if (c is MonoBehaviour)
			{
				List<string> fields = new List<string>();
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (f.FieldType.IsPrimitive || f.FieldType == typeof(string))
						fields.Add(f.Name + "=" + Convert.ToString(f.GetValue(c), CultureInfo.InvariantCulture));
				o.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
			}
		o.WriteLine("  debug lines " + Debug.lines.Count);
		foreach (string l in Debug.lines) o.WriteLine("    " + l);
	}
}
