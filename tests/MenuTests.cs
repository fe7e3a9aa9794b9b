using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameRun
{
	[Fact]
	public void SplashShowsTheTitleThenTheMainMenu()
	{
		Start(0);
		Assert.DoesNotContain("scene 1", Run("wait 5"));
		Assert.False(Active("SplashGraphic"));
		Assert.True(Active("TitleGraphic"));
		Assert.DoesNotContain("scene 1", Run("wait 4"));
		Assert.Contains("scene 1", Run("wait 0.5"));
	}

	[Fact]
	public void MainMenuButtonsLoadTheirScenes()
	{
		Start(1);
		Assert.Contains("scene 4", Run("click StartButton", "wait 1.1"));
		FileReadWrite.SaveGameData(0, 0, 0, 0);
		foreach (string[] pair in new[] { new[] { "StartButton", "6" }, new[] { "PracticeButton", "4" }, new[] { "OptionsButton", "2" }, new[] { "PitCrewButton", "3" } })
		{
			Start(1);
			Assert.Contains("scene " + pair[1], Run("click " + pair[0], "wait 1.1"));
		}
	}

	[Fact]
	public void ExitAndEscapeQuitTheMainMenuOnly()
	{
		Start(1);
		Run("click ExitButton", "wait 0.9");
		Assert.False(Engine.QuitRequested);
		Run("wait 0.2");
		Assert.True(Engine.QuitRequested);
		Start(2);
		Run("key Escape");
		Assert.False(Engine.QuitRequested);
		Start(1);
		Run("key Escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void OptionsCarryToLaterScenesAndMenuMusicFollows()
	{
		Start(2);
		AudioSource music = GameObject.Find("PlayerSettingsObject").audio;
		Run("wait 0.1");
		Assert.True(music.isPlaying);
		Run("click SoundOff", "click MusicOff", "wait 0.1");
		Assert.False(music.isPlaying);
		Assert.Equal("sound on dim", GameObject.Find("SoundOns").renderer.sharedMaterial.name);
		Assert.Equal("sound off lit", GameObject.Find("SoundOff").renderer.sharedMaterial.name);
		Assert.Equal("music off lit", GameObject.Find("MusicOff").renderer.sharedMaterial.name);
		Assert.Contains("scene 1", Run("click Back", "wait 1.1"));
		Assert.False(Settings.m_bSoundOn);
		Assert.False(Settings.m_bMusicOn);
		Assert.Contains("scene 2", Run("click OptionsButton", "wait 1.1"));
		Run("click MusicOn", "click SoundOns", "wait 0.1");
		Assert.True(Settings.m_bSoundOn && Settings.m_bMusicOn);
		Assert.Equal("music on lit", GameObject.Find("MusicOn").renderer.sharedMaterial.name);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void PitCrewCreditsRiseAndWrap()
	{
		Start(3);
		Transform credits = GameObject.Find("Credits4").transform;
		Run("wait 1");
		Assert.InRange(credits.position.y, 8.7f, 8.8f);
		Run("wait 2");
		Assert.InRange(credits.position.y, -10f, -9f);
		Assert.Contains("scene 1", Run("click BackButton", "wait 1.1"));
	}

	[Fact]
	public void GradeSelectConfirmsAChangedGradeAndWipesProgress()
	{
		Start(6);
		Assert.Contains("scene 1", Run("click Back", "wait 1.1"));
		FileReadWrite.SaveGameData(0, 0, 0, 0);
		FileReadWrite.SaveGameData(0, 0, 30f, 21);
		Start(6);
		Assert.Contains("scene 7", Run("click First", "wait 1.1"));
		Assert.Equal(21f, FileReadWrite.GetGameData()[5, 0]);
		Start(6);
		Run("click Third", "wait 1.1");
		Assert.True(Active("ConfirmBackground"));
		Assert.Equal(2, Settings.m_nGradeSelectionNum);
		Assert.Contains("scene 7", Run("click SelectButton", "wait 1.1"));
		Assert.Equal(0f, FileReadWrite.GetGameData()[5, 0]);
		Assert.Equal(2, PlayerPrefs.GetInt("Grade"));
	}

	[Fact]
	public void CarSelectPicksBothCarsAndBackUndoesOneStep()
	{
		Start(7);
		Run("click ArrowLeft", "wait 0.1");
		Assert.True(Active("Car15"));
		Assert.False(Active("Car0"));
		Run("click ArrowRight", "click ArrowRight", "click ArrowRight", "wait 0.1");
		Assert.True(Active("Car2"));
		Run("click SelectButton", "click ArrowRight", "click SelectButton");
		Assert.Equal(2, Settings.m_nPlayerSelectionNum);
		Assert.Equal(3, Settings.m_nOppSelectionNum);
		Assert.Equal("car 3", GameObject.Find("AICar").renderer.material.mainTexture.name);
		Assert.True(Active("DoneButton"));
		Run("click BackButton");
		Assert.False(Active("AICar"));
		Assert.True(Active("SelectButton"));
		Run("click BackButton");
		Assert.False(Active("PlayerCar"));
		Assert.Contains("scene 6", Run("click BackButton", "wait 1.1"));
		Start(7);
		Assert.Contains("scene 8", Run("click SelectButton", "click SelectButton", "click DoneButton", "wait 1.1"));
	}

	[Fact]
	public void TrackSelectLocksByStarsAndStartsOpenTracks()
	{
		FileReadWrite.SaveGameData(0, 0, 0, 0);
		FileReadWrite.SaveGameData(0, 0, 30f, 21);   // 3 stars
		FileReadWrite.SaveGameData(1, 1, 30f, 15);   // 3 stars: 6 in all
		Start(8);
		Run("wait 0.1");
		Assert.Equal("6", Text("StarsCollected"));
		Run("click ArrowLeft", "wait 0.1");
		Assert.True(Active("Lock"));
		Assert.Equal("32", Text("LockNumber"));
		Assert.DoesNotContain("scene", Run("click Start", "wait 2"));
		Run("click ArrowRight", "click ArrowRight", "click ArrowRight", "click ArrowRight", "wait 0.1");
		Assert.False(Active("Lock"));
		Run("click Night");
		Assert.False(Settings.m_bDayRace);
		Assert.Equal("day dim", GameObject.Find("Day").renderer.sharedMaterial.name);
		Assert.Contains("scene 12", Run("click Start", "wait 1.6"));
		Start(8);
		Assert.Contains("scene 7", Run("click Back", "wait 1.1"));
	}

	[Fact]
	public void TrackStarsShowOnlyForTheirGrade()
	{
		FileReadWrite.SaveGameData(0, 0, 0, 0);
		FileReadWrite.SaveGameData(2, 0, 30f, 21);
		Start(8);
		Run("wait 0.1");
		Assert.All(new[] { "NoStar0", "NoStar1", "NoStar2" }, n => Assert.True(GameObject.Find(n).renderer.enabled));
		Start(8);
		Settings.m_nGradeSelectionNum = 2;
		Run("wait 0.1");
		Assert.All(new[] { "NoStar0", "NoStar1", "NoStar2" }, n => Assert.False(GameObject.Find(n).renderer.enabled));
	}

	[Fact]
	public void ResultsShowTheRaceAndBackSavesIt()
	{
		Start(1);
		Settings.m_nGradeSelectionNum = 1;
		Settings.GetRaceFinal(4, 10, 2, 1, 75.43f, "1 : 15 .43");
		Application.LoadLevel(5);
		Run("wait 0.1");
		Assert.Equal("1 : 15 .43", Text("TimeText"));
		Assert.Equal("1", Text("PositionText"));
		Assert.Equal("10", Text("CorrectText"));
		// 12 questions, 2 missed: 2 stars.
		Assert.False(GameObject.Find("NoStar1").renderer.enabled);
		Assert.True(GameObject.Find("NoStar2").renderer.enabled);
		Assert.Contains("scene 1", Run("click BackButton", "wait 1.1"));
		Assert.Equal(75.43f, FileReadWrite.GetGameData()[1, 4]);
		Assert.Equal(10f, FileReadWrite.GetGameData()[6, 4]);
		Assert.Equal(2, FileReadWrite.m_nTotalStars);
		Application.LoadLevel(5);
		Assert.Contains("scene 13", Run("wait 0.1", "click RestartButton", "wait 1.1"));
	}
}
