using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own save folder; Run drives the example's own commands.</summary>
public abstract class GameRun : IDisposable
{
	protected readonly string m_sData = Path.Combine(Path.GetTempPath(), "race-tests-" + Guid.NewGuid().ToString("N"));
	protected StringWriter m_output = new StringWriter();

	protected GameRun()
	{
		Directory.CreateDirectory(m_sData);
		Application.persistentDataPath = m_sData;
		Engine.Out = m_output;
	}

	protected void Start(int scene)
	{
		Program.Start(scene, m_sData, m_output);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		int nFrom = m_output.GetStringBuilder().Length;
		foreach (string c in commands) Program.Command(c);
		return m_output.ToString().Substring(nFrom);
	}

	protected static PlayerSettingsScript Settings { get { return PlayerSettingsScript.Instance; } }

	protected static bool Active(string name) { return GameObject.Find(name) != null; }

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }

	protected static T Script<T>(string name) where T : Component
	{
		foreach (GameObject go in Engine.Objects)
			if (go.name == name && go.GetComponent<T>() != null) return go.GetComponent<T>();
		return null;
	}

	public void Dispose()
	{
		Engine.Out = Console.Out;
		Directory.Delete(m_sData, true);
	}
}
