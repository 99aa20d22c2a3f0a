/*
 * Checks GameDate persistence: save writes the static values as JSON to save.bytes under
 * persistentDataPath, initData resets them to defaults, and a newly woken GameDate reads the file
 * back. Wake creates the tagged GameDate object the last test counts.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
	static void Wake() => new GameObject("GameDate") { tag = "GameDate" }.AddComponent<GameDate>();

	[Fact]
	public void SaveThenANewGameDateLoadsTheValuesBack_AndInitDataResets()
	{
		GameDate.BGM_Flg = false;
		GameDate.BGM_Name = "rain_noise";
		GameDate.Speed_Flg = 2;
		GameDate.Text_Speed_fix = 0.02f;
		GameDate.Chapter4KeyItemFlg = true;
		GameDate.Chapter2_1_Clear = true;
		GameDate.Chapter3_2_New_Clear = true;
		GameDate.Ending3 = true;
		GameDate.save();
		Assert.Contains("\"Chapter3_2_New\":true", SaveFile);

		// The defaults are BGM on, speed 1 and a text speed of 0.05, with the progress flags
		// cleared.
		GameDate.initData();
		Assert.True(GameDate.BGM_Flg);
		Assert.Equal(1, GameDate.Speed_Flg);
		Assert.Equal(0.05f, GameDate.Text_Speed_fix);
		Assert.False(GameDate.Chapter4KeyItemFlg || GameDate.Chapter2_1_Clear || GameDate.Chapter3_2_New_Clear);
		// These two are cleared by hand, so the later checks pass only if Wake reads them back
		// from the file.
		GameDate.BGM_Name = null;
		GameDate.Ending3 = false;

		Wake();
		Assert.False(GameDate.BGM_Flg);
		Assert.Equal("rain_noise", GameDate.BGM_Name);
		Assert.Equal(2, GameDate.Speed_Flg);
		Assert.Equal(0.02f, GameDate.Text_Speed_fix);
		Assert.True(GameDate.Chapter4KeyItemFlg && GameDate.Chapter2_1_Clear && GameDate.Chapter3_2_New_Clear && GameDate.Ending3);
		// A flag that was never set stays false after loading.
		Assert.False(GameDate.Chapter1_1_New_Clear);
	}

	[Fact]
	public void AMissingSaveKeepsTheValues_ABrokenOneThrowsAndAppliesNothing()
	{
		GameDate.Speed_Flg = 2;
		Wake();
		Assert.Equal(2, GameDate.Speed_Flg);

		// A truncated JSON file makes load throw, and Speed_Flg keeps its value, so no field is
		// applied from a file that fails to parse.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "save.bytes"), "{\"Speed_Flg\":0,");
		Assert.ThrowsAny<Exception>(() => GameDate.Instance.load());
		Assert.Equal(2, GameDate.Speed_Flg);
	}

	[Fact]
	public void ASecondGameDateDestroysItselfAndTheFirstIsKeptAcrossScenes_WithTheUnsavedProgress()
	{
		Wake();
		GameDate.save();
		GameDate.Chapter1KeyItemFlg = true;
		UnityEngine.SceneManagement.SceneManager.LoadScene("Select");
		// The second GameDate destroys itself after the scene change, leaving one tagged object.
		// The flag set after the save survives because the first object is kept.
		Wake();
		Assert.Single(GameObject.FindGameObjectsWithTag("GameDate"));
		Assert.True(GameDate.Chapter1KeyItemFlg);
	}
}
