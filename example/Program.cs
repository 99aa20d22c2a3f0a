// Does Unity's part for the game's first scene, "Title": lays out the objects that the scene holds,
// runs frames, and clicks as a player would. The lines marked [audio], [scene] and the like are the
// stand-in's log; the rest are the example's own steps.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class TitleScene
{
	// Only what the Title scene's scripts look up.
	public static void LayOut()
	{
		new GameObject("GameDate") { tag = "GameDate" }.AddComponent<GameDate>();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		GameObject fade = new GameObject("FadeManager");
		fade.AddComponent<Image>();
		fade.AddComponent<FadeManager>();

		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<EventManager>();
		canvas.AddComponent<ShowPanels>();
		Child(canvas, "Title_Menu", true);
		foreach (string name in new[] { "Skip", "Menu", "Credit", "OneCushion" })
			Child(canvas, name, false);
		GameObject option = Child(canvas, "Option", false);
		option.AddComponent<Option>();
		foreach (string name in new[] { "BGM_ON", "BGM_OFF", "SE_ON", "SE_OFF", "Fast", "Normal", "Low" })
			Child(option, name, true).AddComponent<Image>();
	}

	public static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}
}

public static class Program
{
	public static void Main()
	{
		// A save folder of its own, so that every run starts as a first launch.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "escape-adventure-example-" + Guid.NewGuid().ToString("N"));
		SceneManager.sceneLoaded += scene =>
		{
			if (scene.name == "Title") TitleScene.LayOut();
			else Console.WriteLine("(the example lays out no objects for " + scene.name + ")");
		};

		Console.WriteLine("> start: load the first scene and run frames (GameDate loads the save, none on a first launch)");
		SceneManager.LoadScene("Title");
		Frames(2);
		ShowPanels panels = GameObject.Find("Canvas").GetComponent<ShowPanels>();

		Console.WriteLine("> open the option panel");
		panels.showPanel("option");
		Frames(1);
		Option option = GameObject.Find("Option").GetComponent<Option>();
		Images();

		Console.WriteLine("> BGM off");
		option.Click_BGM(false);
		Images();

		Console.WriteLine("> text speed fast");
		option.Click_Speed(2);
		Images();
		Console.WriteLine("Text_Speed_fix = " + GameDate.Text_Speed_fix);

		Console.WriteLine("> close the option panel (saves)");
		panels.hidePanel("option");

		Console.WriteLine("> chapter select");
		panels.showPanel("chapter");
		Frames(40);

		Console.WriteLine("active scene: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("save file: " + File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.bytes")));
		Directory.Delete(Application.persistentDataPath, true);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.RunFrame(1 / 60f);
	}

	static void Images()
	{
		string line = "option images:";
		foreach (string name in new[] { "BGM_ON", "BGM_OFF", "SE_ON", "SE_OFF", "Fast", "Normal", "Low" })
			line += " " + name + "=" + GameObject.Find(name).GetComponent<Image>().sprite.name;
		Console.WriteLine(line);
	}
}
