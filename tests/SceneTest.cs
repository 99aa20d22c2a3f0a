using System;
using System.IO;
using Novel;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Lays out a scene's objects through the stand-in, as the scene would hold them, with a save
/// folder and a log of its own, and the game's statics at their first-launch values.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly string saveDir = Path.Combine(Path.GetTempPath(), "escape-adventure-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter log = new StringWriter();
	protected GameObject canvas;
	protected EventManager eve;

	protected SceneTest()
	{
		Engine.Reset();
		GameDate.initData();
		GameDate.BGM_Name = null;
		GameDate.ChapterChange = "Chapter1_1";
		GameDate.HintFlg = 0;
		GameDate.Ending1 = GameDate.Ending2 = GameDate.Ending3 = GameDate.Ending4 = false;
		ItemManager.SelectItem = null;
		StatusManager.enableClickOrder = StatusManager.enableEventClick = true;
		Application.persistentDataPath = saveDir;
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
	}

	protected string SaveFile => File.ReadAllText(Path.Combine(saveDir, "save.bytes"));

	/// <summary>
	/// What every room holds: the managers, and the "Canvas" with EventManager, ItemManager, the
	/// message window, the frame, the inventory, "Hold", and the items not yet found (hidden).
	/// </summary>
	protected void Room(string scene, params string[] items)
	{
		Managers(scene);
		eve = canvas.AddComponent<EventManager>();
		canvas.AddComponent<ItemManager>();
		Add(canvas, "Frame", false).AddComponent<Image>();
		GameObject massage = Add(canvas, "Massage", false);
		massage.AddComponent<TextController>();
		massage.AddComponent<Text>();
		Add(canvas, "Inventory");
		Add(canvas, "Hold", false);
		GameObject hidden = Add(canvas, "Items", false);
		foreach (string item in items)
			Add(hidden, item).AddComponent<Image>().sprite = new Sprite { name = item };
		GameObject panel = new GameObject("GetItemPanel");
		panel.AddComponent<Image>();
		panel.AddComponent<Zoom>();
		Resources.Register("ItemPrefab/GetItemPanel", panel);
	}

	/// <summary>Loads the scene and lays out GameDate, AudioManager, FadeManager and an empty "Canvas".</summary>
	protected void Managers(string scene)
	{
		SceneManager.LoadScene(scene);
		new GameObject("GameDate") { tag = "GameDate" }.AddComponent<GameDate>();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		GameObject fade = new GameObject("FadeManager");
		fade.AddComponent<Image>();
		fade.AddComponent<FadeManager>();
		canvas = new GameObject("Canvas");
	}

	protected static GameObject Add(GameObject parent, string name, bool active = true) => TitleScene.Child(parent, name, active);

	protected GameObject Image(string name, bool active = true)
	{
		GameObject go = Add(canvas, name, active);
		go.AddComponent<Image>();
		return go;
	}

	protected static void Frames(int count = 1)
	{
		for (int i = 0; i < count; i++) Engine.RunFrame(1 / 60f);
	}

	// Frames enough for any fade to finish and its scene to load.
	protected static string AfterFade()
	{
		Frames(60);
		return SceneManager.GetActiveScene().name;
	}

	/// <summary>Lets the message window finish typing, returns its line and taps it shut; null when none is open.</summary>
	protected string Said()
	{
		GameObject massage = eve.GetObject("Massage");
		if (!massage.activeInHierarchy) return null;
		Engine.RunFrame(10);
		string line = massage.GetComponent<Text>().text;
		massage.GetComponent<TextController>().Push();
		return line;
	}

	/// <summary>Gives the item and selects it with the frame, as the inventory's buttons do.</summary>
	protected GameObject Select(string item)
	{
		eve.getItem(item, "");
		GameObject go = eve.GetObject(item);
		eve.SetSelectItem(go);
		eve.SetFrame(go);
		return go;
	}

	protected bool Has(string item) => eve.GetObject("Inventory").transform.Find(item) != null;
	protected string SpriteOf(string name) => eve.GetObject(name).GetComponent<Image>().sprite?.name;
	protected bool Shown(string name) => eve.GetObject(name).activeSelf;
	protected static AudioSource Bgm => AudioManager.Instance.GetComponent<AudioSource>();
}
