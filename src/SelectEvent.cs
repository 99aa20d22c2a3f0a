/*
 * Chapter-select screen: starts the chapter_while music and records it in GameDate.BGM_Name, which
 * the options panel uses to resume music. Push maps button codes "0" to "9" to the ten chapter
 * scenes and "10" to the title. last picks one of four endings from the chapter key item flags.
 * Both write the next step to GameDate.ChapterChange and change scene through FadeManager.
 */
using UnityEngine;
using System.Collections.Generic;//Sprite,Image,Dictionaryで使
using UnityEngine.UI;//Text

public class SelectEvent : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // BGMの再生
        GameDate.BGM_Name = "chapter_while";
        SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("chapter_while");
	}

	// Update is called once per frame
	void Update () {

	}

	public void Push(string str)
	{
        // HintFlg is reset on every press, so hints start again from the beginning of whichever
        // chapter is entered.
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("episode");
        //ヒントはチャプターの最初から
        GameDate.HintFlg = 0;
        switch (str) {
		// Each chapter case sets ChapterChange to the chapter name and starts a 0.3 second fade to
		// its opening scene (e.g. "2" loads mp2_cp1_a), then sets that chapter's New_Clear flag
		// and saves.
		case "0":
			GameDate.ChapterChange = "Chapter1_1";
			FadeManager.Instance.LoadLevel("mp1_cp1_a", 0.3f,false);
			//選んだらにチャプターのクリア処理入れる
			GameDate.Chapter1_1_New_Clear=true;
			GameDate.save ();
			break;
		case "1":
			GameDate.ChapterChange = "Chapter1_2";
			FadeManager.Instance.LoadLevel("mp1_cp2_a", 0.3f,false);
			GameDate.Chapter1_2_New_Clear=true;
			GameDate.save ();
			break;
		case "2":
			GameDate.ChapterChange = "Chapter2_1";
			FadeManager.Instance.LoadLevel("mp2_cp1_a", 0.3f,false);
			GameDate.Chapter2_1_New_Clear=true;
			GameDate.save ();
			break;
		case "3":
			GameDate.ChapterChange = "Chapter2_2";
			FadeManager.Instance.LoadLevel("mp2_cp2_a", 0.3f,false);
			GameDate.Chapter2_2_New_Clear=true;
			GameDate.save ();
			break;
		case "4":
			GameDate.ChapterChange = "Chapter3_1";
			FadeManager.Instance.LoadLevel("mp3_cp1_a", 0.3f,false);
			GameDate.Chapter3_1_New_Clear=true;
			GameDate.save ();
			break;
		case "5":
			GameDate.ChapterChange = "Chapter3_2";
			FadeManager.Instance.LoadLevel("mp3_cp2_a", 0.3f,false);
			GameDate.Chapter3_2_New_Clear=true;
			GameDate.save ();
			break;
		case "6":
			GameDate.ChapterChange = "Chapter4_1";
			FadeManager.Instance.LoadLevel("mp4_cp1_a", 0.3f,false);
			GameDate.Chapter4_1_New_Clear=true;
			GameDate.save ();
			break;
		case "7":
			GameDate.ChapterChange = "Chapter4_2";
			FadeManager.Instance.LoadLevel("mp4_cp2_a", 0.3f,false);
			GameDate.Chapter4_2_New_Clear=true;
			GameDate.save ();
			break;
		case "8":
			GameDate.ChapterChange = "Chapter5_1";
			FadeManager.Instance.LoadLevel("mp5_cp1_a", 0.3f,false);
			GameDate.Chapter5_1_New_Clear=true;
			GameDate.save ();
			break;
		case "9":
			GameDate.ChapterChange = "Chapter5_2";
			FadeManager.Instance.LoadLevel("mp5_cp2_a", 0.3f,false);
			GameDate.Chapter5_2_New_Clear=true;
			GameDate.save ();
			break;
		// Going back to the title saves nothing and passes true as the third LoadLevel argument,
		// unlike the chapter cases.
		case "10":
			GameDate.ChapterChange = "Title";
			FadeManager.Instance.LoadLevel("Title", 0.3f,true);
			break;
		}
	
	}
	//渡すデータ＝進化
	public void last()
	{
		//最終話選んだらエンディング画面にキーフラグを判断して
		//エンディングの進化条件
		if (GameDate.Chapter1KeyItemFlg && GameDate.Chapter2KeyItemFlg && GameDate.Chapter3KeyItemFlg && GameDate.Chapter4KeyItemFlg && GameDate.Chapter5KeyItemFlg) {
			// Endings are checked from best to worst and the first match wins: all five flags give
			// END4, chapters 2 and 3 give END3, chapter 2 alone gives END2, and anything else
			// gives END1. For example, flags for chapters 1, 3 and 5 without chapter 2 still give
			// END1, because every higher ending needs chapter 2.
			GameDate.Ending4 =true;
			GameDate.save ();
			GameDate.ChapterChange = "GameEnd_4";
			FadeManager.Instance.LoadLevel ("END4", 0.3f,false);
		} else if(GameDate.Chapter3KeyItemFlg &&GameDate.Chapter2KeyItemFlg ){
			GameDate.Ending3 =true;
			GameDate.save ();
			GameDate.ChapterChange = "GameEnd_3";
			FadeManager.Instance.LoadLevel ("END3", 0.3f,false);
		}else  if(GameDate.Chapter2KeyItemFlg ){
			GameDate.Ending2 =true;
			GameDate.save ();
			GameDate.ChapterChange = "GameEnd_2";
			FadeManager.Instance.LoadLevel ("END2", 0.3f,false);
		}else  {
			GameDate.Ending1 =true;
			GameDate.save ();
			GameDate.ChapterChange = "GameEnd_1";
			FadeManager.Instance.LoadLevel ("END1", 0.3f,false);
		} 
	}

}
