using UnityEngine;
using Xunit;

public class TutorialTests : GameRun
{
	static TutorialMode Tutorial { get { return Script<TutorialMode>("Main Camera"); } }

	string WaitForStep(int step)
	{
		string output = string.Empty;
		for (int i = 0; i < 600 && Tutorial.m_nTutorialCount < step; i++) output += Run("wait 0.5");
		Assert.Equal(step, Tutorial.m_nTutorialCount);
		return output;
	}

	[Fact]
	public void PracticeRunsTheTutorialToItsSavedEnd()
	{
		Start(1);
		Assert.Contains("scene 4", Run("click PracticeButton", "wait 1.1"));
		Run("wait 2");
		Assert.True(Active("TutorialStep0"));
		Assert.True(GameManagerScript.Instance.m_bStopRace);
		Assert.Contains("Starting", Run("click Main Camera"));
		Assert.False(Active("TutorialStep0"));
		string output = WaitForStep(1);
		Assert.True(Active("TutorialStep1"));
		output += WaitForStep(4) + WaitForStep(6) + WaitForStep(10) + WaitForStep(12) + WaitForStep(13);
		Assert.True(Active("TutorialStep13"));
		Run("wait 2");
		Assert.Equal(13, Tutorial.m_nTutorialCount);
		Assert.False(FileReadWrite.IsTutorialComplete());
		Run("click Main Camera", "wait 0.1");
		Assert.False(Tutorial.enabled);
		Assert.True(FileReadWrite.IsTutorialComplete());
		for (int i = 0; i < 600 && !output.Contains("scene 1"); i++) output += Run("wait 0.5");
		Assert.Contains("scene 1", output);
		Assert.DoesNotContain("Exception", output);
		Assert.Contains("scene 6", Run("click StartButton", "wait 1.1"));
	}

	[Fact]
	public void BeforeStepTwelveTheTutorialHoldsTheLaneAndTheGame()
	{
		Start(4);
		PathFollowController path = GameObject.FindGameObjectWithTag("Player").GetComponent<PathFollowController>();
		Run("wait 1", "click Main Camera");
		WaitForStep(1);
		Run("tilt 0.5", "tap", "wait 0.5");
		Assert.False(GameManagerScript.Instance.m_bGamePaused);
		Assert.Equal(0, path.m_nLaneChoice);
		WaitForStep(5);
		int nWrong = HUDScript.Instance.m_nNumWrongAnswers, nRight = HUDScript.Instance.m_nNumRightAnswers;
		Run("tilt " + (path.m_nLaneChoice == 0 ? "0.5" : "-0.5"), "tap");
		WaitForStep(6);
		Assert.False(GameManagerScript.Instance.m_bGamePaused);
		// Between Stop2 and Stop3 the tutorial steers through the two right tubes, whatever the tilt.
		Assert.Equal(nWrong, HUDScript.Instance.m_nNumWrongAnswers);
		Assert.Equal(nRight + 2, HUDScript.Instance.m_nNumRightAnswers);
	}
}
