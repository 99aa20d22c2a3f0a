/*
 * Keeps the game's settings and progress in static fields shared by every scene, and copies them
 * to and from a JSON file in the persistent data folder. Save mirrors those fields as a
 * serializable object for JsonUtility: save builds one and writes it, and load reads it back into
 * the statics. The GameDate object that is kept survives scene loads and loads the file once in
 * its Awake. Menu scripts read flags such as Ending1 to Ending4 to decide what is unlocked.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Field names here must stay as they are, since JsonUtility matches JSON keys to them by name; a
/// key missing from an older file leaves that field at its default false or 0.
/// </summary>
[Serializable]
public class Save{

	public int BGM_Volume;
	public bool BGM_Flg;
	public string BGM_Name;
	public int SE_Volume;
	public bool SE_Flg;
	public float Text_Speed_fix;
	public float Text_Speed;
	public int Speed_Flg;

	public bool Chapter1KeyItemFlg;
	public bool Chapter2KeyItemFlg;
	public bool Chapter3KeyItemFlg;
	public bool Chapter4KeyItemFlg;
	public bool Chapter5KeyItemFlg;

	public bool Chapter1_1_Clear;
	public bool Chapter1_2_Clear;
	public bool Chapter2_1_Clear;
	public bool Chapter2_2_Clear;
	public bool Chapter3_1_Clear;
	public bool Chapter3_2_Clear;
	public bool Chapter4_1_Clear;
	public bool Chapter4_2_Clear;
	public bool Chapter5_1_Clear;
	public bool Chapter5_2_Clear;

	/// <summary>
	/// The Chapter*_New fields are filled from, and restored into, the GameDate statics named
	/// Chapter*_New_Clear, so a rename on either side must be made in both save and load.
	/// </summary>
	public bool Chapter1_1_New;
	public bool Chapter1_2_New;
	public bool Chapter2_1_New;
	public bool Chapter2_2_New;
	public bool Chapter3_1_New;
	public bool Chapter3_2_New;
	public bool Chapter4_1_New;
	public bool Chapter4_2_New;
	public bool Chapter5_1_New;
	public bool Chapter5_2_New;

	/// <summary>
	/// A set Ending flag removes that ending's lock in the ending list; initData never resets
	/// these.
	/// </summary>
	public bool Ending1;
	public bool Ending2;
	public bool Ending3;
	public bool Ending4;

}

public class GameDate : MonoBehaviour
{
	//BGM系
	public static int
		BGM_Volume = 1;
	public static bool
		BGM_Flg=true;     //0:off　１:on

	//SE系
	public static int
		SE_Volume = 1;
	public static bool
		SE_Flg=true;     //0:off　1:on

	//セリフ系
	public static float
		Text_Speed_fix = 0.05f,
    //0.2f = 遅い
    //0.1f = 普通
    //0.01f= 早い
    Text_Speed = Text_Speed_fix;


	public static int
		Speed_Flg = 1;      //0:off　１:on

	//アイテムのゲットフラグ
	public static bool
		Chapter1KeyItemFlg = false,
        Chapter2KeyItemFlg = false,
        Chapter3KeyItemFlg = false,
        Chapter4KeyItemFlg = false,
        Chapter5KeyItemFlg=false;

	//クリアしているか

	//1章
	public static bool
		Chapter1_1_Clear = false,
        Chapter1_2_Clear = false,
         Chapter2_1_Clear = false,
         Chapter2_2_Clear = false,
         Chapter3_1_Clear = false,
         Chapter3_2_Clear = false,
         Chapter4_1_Clear = false,
         Chapter4_2_Clear = false,
         Chapter5_1_Clear = false,
         Chapter5_2_Clear=false;

	//エンド

    public static bool
        Ending1 = false,
        Ending2 = false,
        Ending3 = false,
        Ending4 = false;


    //クリアしているか
    public static bool
        Chapter1_1_New_Clear = false,
        Chapter1_2_New_Clear = false,
        Chapter2_1_New_Clear = false,
        Chapter2_2_New_Clear = false,
        Chapter3_1_New_Clear = false,
        Chapter3_2_New_Clear = false,
        Chapter4_1_New_Clear = false,
        Chapter4_2_New_Clear = false,
        Chapter5_1_New_Clear = false,
        Chapter5_2_New_Clear = false;








    //ＢＧＭの名前
    public static string BGM_Name;

	//SEの名前
	public static string BGMName;

	//章の切り替え
	public static string ChapterChange = "Chapter1_1";

	/// <summary>
	/// Hint uses this as an index into its text array, so it must stay between 0 and that array's
	/// length minus one. It is not in Save, so it starts again at 0 on each launch.
	/// </summary>
	public static int HintFlg = 0;

	public static int Content = 1;
   
   
	private static GameDate instance;

	/// <summary>
	/// Returns the cached GameDate, searching the loaded scenes when the cache is empty; if none is
	/// found it logs and returns null, and the search repeats on the next call.
	/// </summary>
	public static GameDate Instance
	{
		get
		{
			if (null == instance)
			{
				instance = (GameDate)FindObjectOfType(typeof(GameDate));

				if (null == instance)
				{
					Debug.Log(" DataManager Instance Error ");
				}
			}

			return instance;
		}
	}

	void Awake()
	{

		// Counts objects tagged GameDate, so this works only if the object carries that tag; when
		// a loaded scene brings a second copy, the newcomer sees two and removes itself.
		GameObject[] managers = GameObject.FindGameObjectsWithTag("GameDate");
		if (1 < managers.Length)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			// Keeps this object alive through scene loads, so later copies find it and remove
			// themselves.
			DontDestroyOnLoad(this.gameObject);
		}

		// Only the kept instance loads, so a copy being destroyed leaves unsaved values as they are.
		load();
	}


	void start()
	{
	}


	//セーブ
	public static void save()
	{
		// load builds the same path; change both together or saved data will not be found.
		string path = Application.persistentDataPath + "/save.bytes";
		Save save = new Save();

		save.BGM_Volume = BGM_Volume;
		save.BGM_Flg = BGM_Flg;
		save.BGM_Name = BGM_Name;
		save.SE_Volume = SE_Volume;
		save.SE_Flg = SE_Flg;
		save.Text_Speed_fix = Text_Speed_fix;
		save.Text_Speed = Text_Speed;
		save.Speed_Flg = Speed_Flg;

		save.Chapter1KeyItemFlg = Chapter1KeyItemFlg;
		save.Chapter2KeyItemFlg = Chapter2KeyItemFlg;
		save.Chapter3KeyItemFlg = Chapter3KeyItemFlg;
		save.Chapter4KeyItemFlg = Chapter4KeyItemFlg;
		save.Chapter5KeyItemFlg = Chapter5KeyItemFlg;

		save.Chapter1_1_Clear = Chapter1_1_Clear;
		save.Chapter1_2_Clear = Chapter1_2_Clear;
		save.Chapter2_1_Clear = Chapter2_1_Clear;
		save.Chapter2_2_Clear = Chapter2_2_Clear;
		save.Chapter3_1_Clear = Chapter3_1_Clear;
		save.Chapter3_2_Clear = Chapter3_2_Clear;
		save.Chapter4_1_Clear = Chapter4_1_Clear;
		save.Chapter4_2_Clear = Chapter4_2_Clear;
		save.Chapter5_1_Clear = Chapter5_1_Clear;
		save.Chapter5_2_Clear = Chapter5_2_Clear;

		save.Ending1= Ending1;
		save.Ending2 = Ending2;
		save.Ending3 = Ending3;
		save.Ending4 = Ending4;

        save.Chapter1_1_New = Chapter1_1_New_Clear;
        save.Chapter1_2_New = Chapter1_2_New_Clear;
        save.Chapter2_1_New = Chapter2_1_New_Clear;
        save.Chapter2_2_New = Chapter2_2_New_Clear;
        save.Chapter3_1_New = Chapter3_1_New_Clear;
        save.Chapter3_2_New = Chapter3_2_New_Clear;
        save.Chapter4_1_New = Chapter4_1_New_Clear;
        save.Chapter4_2_New = Chapter4_2_New_Clear;
        save.Chapter5_1_New = Chapter5_1_New_Clear;
        save.Chapter5_2_New = Chapter5_2_New_Clear;

        // FileMode.Create empties any existing file first, so each call replaces the whole save
        // with one JSON object.
        using (FileStream file = new FileStream(path,
			FileMode.Create, FileAccess.Write))
		using (StreamWriter writer = new StreamWriter(file))
		{
			writer.Write(JsonUtility.ToJson(save));
		}
	}
		
	//ロード
	public void load()
	{
		string path = Application.persistentDataPath + "/save.bytes";
		Save save = null;

		// With no file, as on a first launch, save stays null and every static keeps its
		// initializer value.
		if (File.Exists(path))
		{
			save = JsonUtility.FromJson<Save>(File.ReadAllText(path));
		}

		if (save != null)
		{
            BGM_Volume = save.BGM_Volume;
			BGM_Flg = save.BGM_Flg;
			BGM_Name = save.BGM_Name;
			SE_Volume = save.SE_Volume;
			SE_Flg = save.SE_Flg;
			Text_Speed_fix = save.Text_Speed_fix;
			// Text_Speed is restored on its own rather than copied from Text_Speed_fix, so a saved
			// speed survives even though the initializer sets the two equal.
			Text_Speed = save.Text_Speed;
			Speed_Flg = save.Speed_Flg;

			Chapter1KeyItemFlg = save.Chapter1KeyItemFlg;
			Chapter2KeyItemFlg = save.Chapter2KeyItemFlg;
			Chapter3KeyItemFlg = save.Chapter3KeyItemFlg;
			Chapter4KeyItemFlg = save.Chapter4KeyItemFlg;
			Chapter5KeyItemFlg = save.Chapter5KeyItemFlg;

			Chapter1_1_Clear = save.Chapter1_1_Clear;
			Chapter1_2_Clear = save.Chapter1_2_Clear;
			Chapter2_1_Clear = save.Chapter2_1_Clear;
			Chapter2_2_Clear = save.Chapter2_2_Clear;
			Chapter3_1_Clear = save.Chapter3_1_Clear;
			Chapter3_2_Clear = save.Chapter3_2_Clear;
			Chapter4_1_Clear = save.Chapter4_1_Clear;
			Chapter4_2_Clear = save.Chapter4_2_Clear;
			Chapter5_1_Clear = save.Chapter5_1_Clear;
			Chapter5_2_Clear = save.Chapter5_2_Clear;

			Ending1 = save.Ending1;
			Ending2 = save.Ending2;
			Ending3 = save.Ending3;
			Ending4 = save.Ending4;

            Chapter1_1_New_Clear = save.Chapter1_1_New;
            Chapter1_2_New_Clear = save.Chapter1_2_New;
            Chapter2_1_New_Clear = save.Chapter2_1_New;
            Chapter2_2_New_Clear = save.Chapter2_2_New;
            Chapter3_1_New_Clear = save.Chapter3_1_New;
            Chapter3_2_New_Clear = save.Chapter3_2_New;
            Chapter4_1_New_Clear = save.Chapter4_1_New;
            Chapter4_2_New_Clear = save.Chapter4_2_New;
            Chapter5_1_New_Clear = save.Chapter5_1_New;
            Chapter5_2_New_Clear = save.Chapter5_2_New;

        }
    }

    /// <summary>
    /// Resets sound, text speed, key items and the chapter flags to their starting values in memory
    /// only; Ending1 to Ending4, BGM_Name, ChapterChange and HintFlg keep their current values. The
    /// file is not written, so a caller that wants the reset kept must call save afterwards.
    /// </summary>
    public static void initData()
    {
        BGM_Volume = 1;
        BGM_Flg = true;     //0:off　１:on

        //SE系
        SE_Volume = 1;
        SE_Flg = true;     //0:off　1:on

        //セリフ系
        Text_Speed_fix = 0.05f;
        //0.2f = 遅い
        //0.1f = 普通
        //0.01f= 早い
        Text_Speed = Text_Speed_fix;


        Speed_Flg = 1;      //0:off　１:on

        //アイテムのゲットフラグ
        Chapter1KeyItemFlg = false;
        Chapter2KeyItemFlg = false;
        Chapter3KeyItemFlg = false;
        Chapter4KeyItemFlg = false;
        Chapter5KeyItemFlg = false; 

    //クリアしているか

    //1章
        Chapter1_1_Clear = false;
        Chapter1_2_Clear = false;
         Chapter2_1_Clear = false;
         Chapter2_2_Clear = false;
         Chapter3_1_Clear = false;
    Chapter3_2_Clear = false;
    Chapter4_1_Clear = false;
    Chapter4_2_Clear = false;
    Chapter5_1_Clear = false;
    Chapter5_2_Clear = false;
    

    //クリアしているか
    Chapter1_1_New_Clear = false;
    Chapter1_2_New_Clear = false;
    Chapter2_1_New_Clear = false;
    Chapter2_2_New_Clear = false;
    Chapter3_1_New_Clear = false;
    Chapter3_2_New_Clear = false;
    Chapter4_1_New_Clear = false;
    Chapter4_2_New_Clear = false;
    Chapter5_1_New_Clear = false;
    Chapter5_2_New_Clear = false;
}
}
