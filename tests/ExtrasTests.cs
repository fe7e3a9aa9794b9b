using UnityEngine;
using Xunit;

public class ExtrasTests : GameRun
{
	static string Picture(string name) { return GameObject.Find(name).renderer.material.mainTexture.name; }

	[Fact]
	public void SetupMenuWalksGradeCarsAndTrack()
	{
		Start(24);
		Run("click SecondGrade", "click LeftArrow", "wait 0.05");
		Assert.True(Active("CarPage"));
		Assert.False(Active("GradePage"));
		Assert.Equal("car 15", Picture("MainCarPlane"));
		Run("click RightArrow", "click RightArrow", "click SelectButton", "click RightArrow", "click SelectButton");
		Assert.Equal("car 1", Picture("PlayerPlane"));
		Assert.Equal("car 2", Picture("OppPlane"));
		Assert.True(Active("ReadyButton"));
		Run("click ReadyButton", "click Night");
		Assert.True(Active("TrackPage"));
		Assert.Equal("day dim", Picture("Day"));
		Assert.Equal("night lit", Picture("Night"));
		Run("click RightArrow", "click RightArrow", "click TrackSelectButton");
		Assert.Contains("We want grade level 2 track 3", Run("click StartButton"));
		Start(24);
		Run("click FirstGrade", "click SelectButton", "click SelectButton", "click ReadyButton", "click LeftArrow");
		Assert.Equal("first grade track 3", Picture("TrackPicPlane"));
		Run("click RightArrow", "click RightArrow", "click TrackSelectButton");
		Assert.Equal("first grade track 1", Picture("TrackPicPlane"));
		Assert.Contains("scene 8", Run("click StartButton", "wait 0.05"));
	}

	[Fact]
	public void SetupMenuBackUnwindsOneStepAtATime()
	{
		Start(24);
		Run("click ThirdGrade", "click SelectButton", "click SelectButton", "click ReadyButton", "click BackButton");
		Assert.True(Active("CarPage"));
		Assert.False(Active("PlayerPlane"));
		Run("click SelectButton", "click SelectButton", "click BackButton");
		Assert.False(Active("OppPlane"));
		Assert.True(Active("PlayerPlane"));
		Assert.True(Active("SelectButton"));
		Run("click BackButton");
		Assert.False(Active("PlayerPlane"));
		Run("click BackButton");
		Assert.True(Active("GradePage"));
		Assert.Contains("scene 1", Run("click BackButton", "wait 0.05"));
	}

	[Fact]
	public void EquationTesterListsChoicesAndTheRightIndex()
	{
		Start(25);
		Run("wait 0.05");
		Assert.StartsWith("0   min-add\n10   max-add\n", Text("OtherTxt"));
		for (int i = 0; i < 20; i++)
		{
			Run("click Tester");
			string[] lines = Text("Tester").Split('\n');
			Assert.Equal(4, lines.Length);
			Assert.NotEqual(lines[0], lines[1]);
			Assert.Contains(" _ ", lines[2]);
			Assert.Equal("0", lines[3]);
		}
	}

	[Fact]
	public void PhysicsCarSlowsAndItsWheelsPushFromTheGround()
	{
		// The anti-roll bar's two forces are opposite, so they add no lift.
		Start(26);
		Script<AntiRollBarController>("Body").enabled = false;
		Run("wait 0.05");
		float fLift = GameObject.Find("Body").GetComponent<Rigidbody>().velocity.y;
		Start(26);
		Rigidbody body = GameObject.Find("Body").GetComponent<Rigidbody>();
		Wheel left = Script<Wheel>("WheelL"), right = Script<Wheel>("WheelR");
		Run("wait 0.05");
		Assert.Equal(fLift, body.velocity.y, 4);
		Assert.True(body.velocity.y > 0);
		Assert.InRange(left.compression, 0.4f, 0.6f);
		Assert.True(right.compression < left.compression);
		Assert.Equal((left.compression - right.compression) * 10000, left.suspensionForceInput, 0.5f);
		Assert.Equal(-left.suspensionForceInput, right.suspensionForceInput);
		// Drag of v * v newtons on 1500 kg, once a physics step: 1 / (1 / 10 + 1 / 1500) after a second.
		Run("wait 0.95");
		Assert.InRange(body.velocity.z, 9.93f, 9.94f);
		Run("wait 4");
		Assert.InRange(body.velocity.z, 9f, 9.9f);
	}

	[Fact]
	public void NodeCheckerPrintsDistanceAndYaw()
	{
		Start(27);
		string output = Run("wait 0.05");
		Assert.Contains("5\n", output);
		Assert.Contains("Euler Rotation between Node Node000 and Node Node001 = -15", output);
	}

	[Fact]
	public void DebugKeysDrawStopAndSteerTheRace()
	{
		Start(9);
		Transform wheel = GameObject.FindGameObjectWithTag("Player").transform.Find("RearWheelL");
		Run("key P", "axis Horizontal 0.7", "wait 0.5");
		Assert.True(GameManagerScript.Instance.m_bStopRace);
		Assert.Equal(0f, PlayerInputController.Instance.m_fSteeringInput);
		Assert.Equal(Quaternion.identity, wheel.localRotation);
		Run("key T", "wait 0.1");
		Assert.Equal(0.7f, PlayerInputController.Instance.m_fSteeringInput);
		Run("wait 3");
		Quaternion spin = wheel.localRotation;
		Run("wait 0.02");
		Assert.NotEqual(spin, wheel.localRotation);
		Run("key P");
		Assert.True(GameManagerScript.Instance.m_bStopRace);
		Run("key P");
		Assert.False(GameManagerScript.Instance.m_bStopRace);
		Assert.Contains("debug lines 0", Run("show RacingLines"));
		// One line a node on each racing line.
		int nLines = 2 * GameObject.Find("RacingLineA").transform.childCount;
		Assert.Contains("debug lines " + nLines + "\n", Run("key V", "show RacingLines"));
		Assert.Contains("debug lines 0", Run("key V", "show RacingLines"));
	}
}
