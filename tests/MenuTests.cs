/*
 * Exercises menus and scene flow: the title and option panels, the novel config window, chapter
 * select, the fade, chapter list badges, the ending choice, the ending list, the clear screen, the
 * hint panel and ads. Start loads a real scene and lays it out from a sceneLoaded handler, while
 * the other tests build a scene's canvas with Managers. Results are read back from the scene name
 * reached after the fade (AfterFade), the BGM source, the save file text and the log.
 */
using System;
using System.Linq;
using NendUnityPlugin.AD;
using Novel;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	// The Title scene as the example lays it out; any other scene gets a menu canvas with its dialog.
	void Start(string scene)
	{
		// The handler has to be registered before LoadScene, because it runs when the load
		// happens.
		SceneManager.sceneLoaded += s =>
		{
			if (s.name == "Title") TitleScene.LayOut();
			else
			{
				canvas = new GameObject("Canvas");
				eve = canvas.AddComponent<EventManager>();
				canvas.AddComponent<ShowPanels>();
				Add(canvas, "OneCushion", false);
			}
		};
		SceneManager.LoadScene(scene);
		Frames(2);
	}

	static ShowPanels Panels => GameObject.Find("Canvas").GetComponent<ShowPanels>();
	static string ImageOf(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;
	/// <summary>
	/// Splitting the log on "one shot &lt;clip&gt; " yields one more piece than there are matches.
	/// Two taps give three pieces, so the result is 2.
	/// </summary>
	int Heard(string clip) => log.ToString().Split("one shot " + clip + " ").Length - 1;

	[Fact]
	public void TitleMenu_TheOptionPanelSavesOnClose_ChapterLoadsSelect_TheDialogsLoadTitleAndTheChosenChapter()
	{
		Start("Title");
		Assert.True(Bgm.isPlaying);
		Assert.Equal("Title", Bgm.clip.name);
		// The option panel replaces Title_Menu. Closing it brings the menu back and saves, and the
		// save includes the BGM name.
		Panels.showPanel("option");
		Assert.NotNull(GameObject.Find("Option"));
		Assert.Null(GameObject.Find("Title_Menu"));
		Panels.hidePanel("option");
		Assert.Null(GameObject.Find("Option"));
		Assert.NotNull(GameObject.Find("Title_Menu"));
		Assert.Contains("\"BGM_Name\":\"Title\"", SaveFile);

		// startChilck stops the music and shows the Skip dialog.
		Panels.startChilck();
		Assert.False(Bgm.isPlaying);
		Assert.NotNull(GameObject.Find("Skip"));

		// ChapterChange is the scene that confirming the skip dialog fades to.
		GameDate.ChapterChange = "Chapter2_1";
		Panels.YesNoWindou("skip");
		Assert.NotNull(GameObject.Find("OneCushion"));
		Panels.YesNo(true);
		Assert.Equal("Chapter2_1", AfterFade());

		// In the title dialog, No stays on the current scene, Chapter2_1, and Yes loads Title.
		Panels.showPanel("title");
		Panels.YesNo(false);
		Assert.Null(GameObject.Find("OneCushion"));
		Assert.Equal("Chapter2_1", AfterFade());
		Panels.showPanel("title");
		Panels.YesNo(true);
		Assert.Equal("Title", AfterFade());

		Panels.showPanel("chapter");
		Assert.Equal("Select", AfterFade());
	}

	[Fact]
	public void NovelMenu_TestSwapsToTheConfigWindow_NovelBackMenuSwapsBackWithTheClickFlagsAndNextOrder()
	{
		Managers("Player");
		Canvas main = canvas.AddComponent<Canvas>();
		eve = canvas.AddComponent<EventManager>();
		ShowPanels panels = canvas.AddComponent<ShowPanels>();
		Add(canvas, "Option");
		Add(canvas, "Menu");
		Add(canvas, "OneCushion", false);
		Canvas config = new GameObject("Config_Window").AddComponent<Canvas>();
		config.enabled = false;
		Frames();
		int orders = NovelSingleton.GameManager.orders;

		// test() turns off click ordering and swaps the main canvas for the config window.
		// NovelBackMenu turns event clicks back on, advances orders by one and swaps the canvases
		// back.
		panels.test();
		Assert.False(StatusManager.enableClickOrder);
		Assert.True(config.enabled);
		Assert.False(main.enabled);
		StatusManager.enableEventClick = false;
		panels.NovelBackMenu();
		Assert.True(StatusManager.enableEventClick);
		Assert.Equal(orders + 1, NovelSingleton.GameManager.orders);
		Assert.False(config.enabled);
		Assert.True(main.enabled);

		// NovelBackOption hides Option and Menu and advances orders a second time.
		panels.NovelBackOption();
		Assert.False(Shown("Option") || Shown("Menu"));
		Assert.Equal(orders + 2, NovelSingleton.GameManager.orders);

		panels.test();
		StatusManager.enableEventClick = false;
		// Confirming NovelTitle restores the click flag and both canvases before it fades to
		// Title.
		panels.NovelTitle();
		panels.YesNo(true);
		Assert.True(StatusManager.enableEventClick);
		Assert.True(main.enabled);
		Assert.False(config.enabled);
		Assert.Equal("Title", AfterFade());
	}

	[Fact]
	public void Options_BgmOffStopsAndOnPlaysTheNamedBgmAgain_SeOffSilences_SpeedSetsTextSpeedAndImages()
	{
		Start("Title");
		Panels.showPanel("option");
		Frames();
		Option option = GameObject.Find("Option").GetComponent<Option>();

		// BGM off stops the music, sets the volume to 0 and swaps the on and off images. BGM on
		// plays Title again by name.
		option.Click_BGM(false);
		Assert.False(Bgm.isPlaying);
		Assert.Equal(0, GameDate.BGM_Volume);
		Assert.Equal("config_on_off", ImageOf("BGM_ON"));
		Assert.Equal("config_off", ImageOf("BGM_OFF"));
		option.Click_BGM(true);
		Assert.True(Bgm.isPlaying);
		Assert.Equal("Title", Bgm.clip.name);
		Assert.Equal("config_on", ImageOf("BGM_ON"));
		Assert.Equal("config_off_off", ImageOf("BGM_OFF"));

		// With SE off, PlaySE adds no "one shot" entry to the log. Turning it back on adds exactly
		// one.
		option.Click_SE(false);
		int taps = Heard("tap");
		AudioManager.Instance.PlaySE("tap");
		Assert.Equal(taps, Heard("tap"));
		Assert.Equal("config_on_off", ImageOf("SE_ON"));
		option.Click_SE(true);
		AudioManager.Instance.PlaySE("tap");
		Assert.Equal(taps + 1, Heard("tap"));

		// Speed index 0 gives 0.08 with Low lit, 1 gives 0.05 with Normal lit, and 2 gives 0.02
		// with Fast lit. The other two images show their off sprites.
		var speeds = new[] { (0.08f, "config_high_off", "config_normal_off", "config_low"),
			(0.05f, "config_high_off", "config_normal", "config_low_off"),
			(0.02f, "config_high", "config_normal_off", "config_low_off") };
		for (int i = 0; i < 3; i++)
		{
			option.Click_Speed(i);
			Assert.Equal(i, GameDate.Speed_Flg);
			Assert.Equal(speeds[i], (GameDate.Text_Speed_fix, ImageOf("Fast"), ImageOf("Normal"), ImageOf("Low")));
		}
	}

	[Fact]
	public void ChapterSelect_AChapterButtonSetsTheChapterMarksItSavesAndFadesToItsScene_TenGoesToTitle()
	{
		GameDate.BGM_Name = "Title";
		GameDate.HintFlg = 2;
		Managers("Select");
		SelectEvent select = canvas.AddComponent<SelectEvent>();
		Frames();
		Assert.Equal("chapter_while", Bgm.clip.name);
		// Button "5" leads to Chapter3_2. It resets HintFlg, sets and saves the New flag, and
		// stays on Select until the fade loads mp3_cp2_a.
		select.Push("5");
		Assert.Equal(0, GameDate.HintFlg);
		Assert.Equal("Chapter3_2", GameDate.ChapterChange);
		Assert.True(GameDate.Chapter3_2_New_Clear);
		Assert.Contains("\"Chapter3_2_New\":true", SaveFile);
		Assert.Equal("Select", SceneManager.GetActiveScene().name);
		Assert.Equal("mp3_cp2_a", AfterFade());
		Assert.True(Bgm.isPlaying);
		// The option panel opened in the room plays the music by its name.
		GameObject option = new GameObject("Option");
		foreach (string name in new[] { "BGM_ON", "BGM_OFF", "SE_ON", "SE_OFF", "Fast", "Normal", "Low" })
			Add(option, name).AddComponent<Image>();
		option.AddComponent<Option>();
		Frames();
		// The option panel keeps playing chapter_while, the name the select screen set, rather
		// than the earlier Title value.
		Assert.Equal("chapter_while", Bgm.clip.name);

		select = new GameObject("Select").AddComponent<SelectEvent>();
		Frames();
		// Button "10" fades to Title, sets ChapterChange to Title and stops the music.
		select.Push("10");
		Assert.Equal("Title", AfterFade());
		Assert.Equal("Title", GameDate.ChapterChange);
		Assert.False(Bgm.isPlaying);
	}

	[Fact]
	public void FadeManager_FadesOverTheInterval_AndIgnoresASecondLoadWhileItFades()
	{
		Managers("Select");
		Frames();
		Image black = FadeManager.Instance.GetComponent<Image>();
		// Halfway through a 0.5 s fade the black image's alpha is 0.5. The LoadLevel call made
		// during the fade is ignored.
		FadeManager.Instance.LoadLevel("Title", 0.5f, false);
		Engine.RunFrame(0.25f);
		Assert.Equal(0.5f, black.color.a, 3);
		FadeManager.Instance.LoadLevel("END1", 0.1f, false);
		Assert.Equal("Title", AfterFade());
		Assert.Equal(0f, black.color.a);
	}

	[Fact]
	public void ChapterList_ClearedChaptersMoveTheirEntriesUnderContentWithTheClearBadge_NewOnesGetTheNewBadge()
	{
		Managers("Select");
		eve = canvas.AddComponent<EventManager>();
		GameObject content = Add(canvas, "Content");
		GameObject list = Add(canvas, "List", false);
		foreach (string entry in new[] { "subTitle2", "Chapter2_1", "subTitle3", "Chapter3_1" })
			Add(list, entry);
		ChapterControl control = canvas.AddComponent<ChapterControl>();
		control.obj = Enumerable.Range(0, 10).Select(i => Image("Badge" + i, false)).ToArray();
		// With these two flags, subTitle2 and Chapter2_1 move under Content and Chapter3_1 stays
		// in List. obj[0] gets the clear badge, obj[2] gets the new badge and obj[1] stays hidden.
		GameDate.Chapter1_1_Clear = true;
		GameDate.Chapter1_2_New_Clear = true;
		Frames();

		Assert.Same(content.transform, eve.GetObject("subTitle2").transform.parent);
		Assert.Same(content.transform, eve.GetObject("Chapter2_1").transform.parent);
		Assert.Same(list.transform, eve.GetObject("Chapter3_1").transform.parent);
		Assert.True(control.obj[0].activeSelf);
		Assert.Equal("chapter_clear", SpriteOf("Badge0"));
		Assert.False(control.obj[1].activeSelf);
		Assert.True(control.obj[2].activeSelf);
		Assert.Equal("chapter_new", SpriteOf("Badge2"));
	}

	[Fact]
	public void EndingChoice_TheKeyItemsGiveTheMatchingEndSceneAndEndingFlag()
	{
		Managers("Select");
		// All five key items give END4, only chapters 2 and 3 give END3, only chapter 2 gives
		// END2, and every item but chapter 2's gives END1. scene[3] is the ending's digit, used
		// for the saved flag name and ChapterChange.
		var cases = new (bool[] keys, string scene, Func<bool> flag)[] {
			(new[] { true, true, true, true, true }, "END4", () => GameDate.Ending4),
			(new[] { false, true, true, false, false }, "END3", () => GameDate.Ending3),
			(new[] { false, true, false, false, false }, "END2", () => GameDate.Ending2),
			(new[] { true, false, true, true, true }, "END1", () => GameDate.Ending1) };
		foreach (var (keys, scene, flag) in cases)
		{
			GameDate.Chapter1KeyItemFlg = keys[0];
			GameDate.Chapter2KeyItemFlg = keys[1];
			GameDate.Chapter3KeyItemFlg = keys[2];
			GameDate.Chapter4KeyItemFlg = keys[3];
			GameDate.Chapter5KeyItemFlg = keys[4];
			new GameObject("Select").AddComponent<SelectEvent>().last();
			Assert.True(flag());
			Assert.Contains("\"Ending" + scene[3] + "\":true", SaveFile);
			Assert.Equal("GameEnd_" + scene[3], GameDate.ChapterChange);
			Assert.Equal(scene, AfterFade());
		}
	}

	[Fact]
	public void EndingList_ReachedEndingsLoseTheirLockAndOpenTheirScene_UnreachedOnesDoNothing()
	{
		Managers("EndList");
		eve = canvas.AddComponent<EventManager>();
		for (int i = 1; i <= 4; i++) Add(canvas, "Lock" + i);
		GameDate.Ending2 = true;
		EndListEvent list = canvas.AddComponent<EndListEvent>();
		Frames();
		Assert.True(Shown("Lock1"));
		Assert.False(Shown("Lock2"));

		// With Ending1 unreached, button "0" loads nothing new, so the fade ends on EndList.
		// Button "1" opens the reached END2.
		list.Push("0");
		Assert.Equal("EndList", AfterFade());
		list.Push("1");
		Assert.Equal("GameEnd_2", GameDate.ChapterChange);
		Assert.Equal("END2", AfterFade());
	}

	[Fact]
	public void ClearScreen_SharesOpensTheStoreAndAsksBeforeLeaving()
	{
		Managers("GameClear");
		eve = canvas.AddComponent<EventManager>();
		Add(canvas, "OneCushion", false);
		GameClear clear = canvas.AddComponent<GameClear>();
		Frames();
		// The share and review buttons only show up as share and open-url lines in the log.
		clear.Push("twitter");
		Assert.Contains("[share] Twitter: 記憶をなくした", log.ToString());
		clear.Push("review");
		Assert.Contains("[open url] market://", log.ToString());

		// No closes the dialog and stays on GameClear, while Yes fades to Select.
		clear.YesNoWindou("select");
		Assert.True(Shown("OneCushion"));
		clear.YesNo(false);
		Assert.False(Shown("OneCushion"));
		Assert.Equal("GameClear", AfterFade());
		clear.YesNoWindou("select");
		clear.YesNo(true);
		Assert.Equal("Select", AfterFade());
	}

	[Fact]
	public void HintPanel_ShowsTheBannerAndTheHintOfHintFlg_BackHidesThem()
	{
		Managers("Chapter2_1");
		eve = canvas.AddComponent<EventManager>();
		NendAdBanner banner = new GameObject("NendManager").AddComponent<NendAdBanner>();
		GameObject panel = Add(canvas, "Hint", false);
		Add(panel, "Text1").AddComponent<Text>();
		Hint hint = panel.AddComponent<Hint>();
		hint.text = new[] { "本棚を調べよう", "引き出しを開けよう" };
		GameDate.HintFlg = 1;

		// Showing the panel shows the banner. After a frame Text1 holds text[HintFlg], the second
		// hint for HintFlg 1. Back hides both the banner and the panel.
		eve.ObjectSetActive("Hint", true);
		Assert.True(banner.shown);
		Frames();
		Assert.Equal("引き出しを開けよう", eve.GetObject("Text1").GetComponent<Text>().text);
		hint.Back();
		Assert.False(banner.shown);
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void Ads_OnWakeABannerAndAnInterstitialAreRequested_ShowWaitsForTheLoad()
	{
		// The object starts inactive so Android_Banner is set before activation makes the
		// requests. Show before the interstitial has loaded logs nothing as shown.
		GameObject go = new GameObject("ad");
		go.SetActive(false);
		ad ads = go.AddComponent<ad>();
		ads.Android_Banner = "banner-id";
		go.SetActive(true);
		Assert.Contains("[ad] banner banner-id requested at Top", log.ToString());
		Assert.Contains("[ad] interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX requested", log.ToString());
		ads.Show();
		Assert.DoesNotContain("shown", log.ToString());
	}
}
