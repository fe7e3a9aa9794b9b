using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests : GameRun
{
	static string Cheat(string lane) { return GameObject.Find(lane).GetComponent<GUITexture>().texture.name; }

	/// <summary>The lane (0 left, 1 right) whose cheat sign solves the HUD's equation.</summary>
	static int RightLane()
	{
		string[] e = Text("MathEquationGUIText").Split(' ');
		int x = int.Parse(e[0]), y = int.Parse(e[2]), z = int.Parse(e[4]);
		List<string> signs = new List<string>();
		if (x + y == z) signs.Add("+");
		if (x - y == z) signs.Add("-");
		if (x * y == z) signs.Add("x");
		return signs.Contains(Cheat("LeftLaneTexture")) ? 0 : 1;
	}

	static GameManagerScript Manager { get { return GameManagerScript.Instance; } }
	static HUDScript Hud { get { return HUDScript.Instance; } }

	/// <summary>Drives until the answer count reaches the total, tilting into the right (or wrong) lane.</summary>
	void Answer(int total, bool right)
	{
		for (int i = 0; i < 3000 && Hud.m_nNumRightAnswers + Hud.m_nNumWrongAnswers < total; i++)
			Run("tilt " + ((RightLane() == 0) == right ? "-0.5" : "0.5"), "wait 0.05");
	}

	[Fact]
	public void ARaceWithEveryAnswerRightEndsWithThreeStars()
	{
		Random.seed = 7;
		Start(9);
		Run("wait 0.1");
		Assert.Equal("countdown", GameObject.FindGameObjectWithTag("Player").audio.lastPlayed.name);
		// The race starts when the 3 second countdown clip ends.
		Run("wait 2.8");
		Assert.True(Manager.m_bStopRace);
		Run("wait 0.2");
		Assert.False(Manager.m_bStopRace);
		Assert.Matches("^-?\\d+ _ -?\\d+ = -?\\d+$", Text("MathEquationGUIText"));
		string output = string.Empty;
		for (int i = 0; i < 3000 && !output.Contains("scene 5"); i++)
			output += Run(Active("HUD") ? "tilt " + (RightLane() == 0 ? "-0.5" : "0.5") : "", "wait 0.05");
		Assert.Contains("scene 5", output);
		Assert.DoesNotContain("Exception", output);
		Assert.Equal(21, Settings.m_nNumOfCorrect);
		Assert.Equal(0, Settings.m_nNumOfWrong);
		Assert.Equal(0, Settings.m_nLastLevelNum);
		Assert.Matches("^\\d+ : \\d\\d \\.\\d\\d$", Settings.m_nFinalTime);
		Assert.Equal(3, FileReadWrite.Evaluate3Stars(Settings.m_nNumOfCorrect, Settings.m_nLastLevelNum));
		Run("wait 0.1");
		Assert.Equal("21", Text("CorrectText"));
	}

	[Fact]
	public void AWrongLaneCountsWrongAndARightOneBoosts()
	{
		Start(9);
		Run("wait 3");
		Answer(1, false);
		Assert.Equal(1, Hud.m_nNumWrongAnswers);
		Run("wait 0.1");
		Assert.Equal("wrong answer", GameObject.FindGameObjectWithTag("Player").audio.lastPlayed.name);
		Assert.Equal(1, Manager.m_nNumOfWrong);
		Answer(2, true);
		Assert.Equal(1, Hud.m_nNumRightAnswers);
		Assert.Equal("1 / 24", Hud.transform.Find("CheckpointsGUI").Find("CheckpointsGUIText").guiText.text);
		Run("wait 0.1");
		Assert.Equal("right answer", GameObject.FindGameObjectWithTag("Player").audio.lastPlayed.name);
		Assert.True(PlayerInputController.Instance.m_bIsBoosting);
		Assert.True(GameObject.Find("Flames").activeSelf);
	}

	[Fact]
	public void TilingOnAStraightPicksTheLane()
	{
		Start(9);
		Run("wait 4", "tilt -0.5", "wait 0.5");
		Assert.Equal(0, PlayerInputController.Instance.m_nLaneChoice);
		Run("tilt 0.5", "wait 3");
		Assert.Equal(1, PlayerInputController.Instance.m_nLaneChoice);
		Assert.InRange(PlayerInputController.Instance.transform.position.x, 1.5f, 2.5f);
		Run("tilt 0.05", "wait 0.5");
		Assert.Equal(1, PlayerInputController.Instance.m_nLaneChoice);
	}

	[Fact]
	public void TapPausesAndTheMenuResumesRestartsOrExits()
	{
		Start(9);
		Run("wait 5", "tap", "wait 0.1");
		Assert.True(Manager.m_bGamePaused);
		Assert.True(Active("Resume Button"));
		Assert.False(GameObject.FindGameObjectWithTag("GameManager").audio.isPlaying);
		Vector3 v3Pos = GameObject.FindGameObjectWithTag("Player").transform.position;
		float fTime = Hud.m_fTime;
		Run("wait 1");
		Assert.Equal(v3Pos, GameObject.FindGameObjectWithTag("Player").transform.position);
		Assert.Equal(fTime, Hud.m_fTime);
		Run("tap Resume Button", "wait 0.2");
		Assert.False(Manager.m_bGamePaused);
		Assert.False(Active("Resume Button"));
		Assert.True(GameObject.FindGameObjectWithTag("GameManager").audio.isPlaying);
		Assert.NotEqual(v3Pos, GameObject.FindGameObjectWithTag("Player").transform.position);
		Settings.m_bMusicOn = false;
		Run("wait 0.1");
		Assert.False(GameObject.FindGameObjectWithTag("GameManager").audio.isPlaying);
		Assert.Contains("scene 9", Run("tap", "wait 0.1", "tap Restart Button", "wait 0.1"));
		Assert.Contains("scene 1", Run("wait 5", "tap", "wait 0.1", "tap Exit Button", "wait 0.1"));
	}

	[Fact]
	public void DriftMeterShowsOnTurnsAndFollowsTheSteering()
	{
		Start(9);
		Run("wait 3");
		for (int i = 0; i < 400 && !PlayerInputController.Instance.m_bCanSteer; i++) Run("wait 0.05");
		Run("tilt 0.3", "wait 0.1");
		Assert.True(Active("DriftGauge"));
		// A right turn flips the right tilt: 0.3 * -255 + 180.
		Assert.Equal(103.5f, GameObject.Find("DriftNeedle").transform.localEulerAngles.y, 1);
		Assert.True(PlayerInputController.Instance.m_bIsDrifting);
		Run("tilt 0", "wait 0.05");
		Assert.Equal(320f, GameObject.Find("DriftNeedle").transform.localEulerAngles.y, 1);
		for (int i = 0; i < 400 && PlayerInputController.Instance.m_bCanSteer; i++) Run("wait 0.05");
		Assert.False(Active("DriftGauge"));
	}

	[Fact]
	public void TheRivalLeavesTheLaneOfANearbyPlayer()
	{
		Start(9);
		PathFollowController ai = GameObject.FindGameObjectWithTag("AICar").GetComponent<PathFollowController>();
		Run("wait 3.5");
		Assert.Equal(1, ai.m_nLaneChoice);
		Run("tilt 0.5", "wait 0.2");
		Assert.Equal(0, ai.m_nLaneChoice);
	}

	[Fact]
	public void OnlyThePlayersBottomColliderCountsALap()
	{
		Start(9);
		Run("wait 4.5");
		Assert.Equal(1, Manager.m_nCurrentLap);
		GameObject other = new GameObject("Bumper");
		other.AddComponent<BoxCollider>();
		other.AddComponent<Rigidbody>().isKinematic = true;
		other.transform.position = GameObject.Find("LapLine").transform.position;
		Run("wait 0.1");
		Assert.Equal(1, Manager.m_nCurrentLap);
		Assert.Equal("1 / 3", Text("LapGUIText"));
	}

	[Fact]
	public void EveryShownGroupHoldsTheRightSign()
	{
		// Fifth grade adds the × lane.
		Start(1);
		Settings.m_nGradeSelectionNum = 4;
		Application.LoadLevel(13);
		Run("wait 3.5");
		for (int n = 1; n <= 10; n++)
		{
			string[] signs = { Cheat("LeftLaneTexture"), Cheat("RightLaneTexture") };
			string right = MathEquationManagerScript.m_szCurrentRightAnswer.Trim().Replace("×", "x");
			Assert.Contains(right, signs);
			Assert.True(CheckpointManagerScript.Instance.CheckLane(signs[0] == right ? 0 : 1));
			Answer(n, n % 2 == 0);
		}
	}
}
