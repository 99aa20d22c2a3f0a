/*
 * Runs a locked-door puzzle in each chapter scene: a key item from the inventory is used on a
 * keyhole, after which the door can be opened and the chapter finished. Push takes button names
 * and routes them, and the keyhole press goes to KeyOpen. KeyOpen checks the selected item against
 * keydate and, on a match, sets Keyflg, removes the item, marks the chapter cleared and saves.
 * Door presses then work in two steps: the first swaps the background and sets DoorOpenFlg, and
 * the second loads the scene that nowScene picks for the active chapter. All screen and item work
 * goes through the EventManager found on the Canvas in Start.
 */
using UnityEngine;
using System.Collections.Generic;//Sprite,Image,Dictionaryで使用
using UnityEngine.UI;//Text

public class DoorEventChapter : MonoBehaviour {
	public enum Mode{
		door,
		keyholeup,
		keyhole,
		back,
	}
	/// <summary>
	/// open has the value 0, the only Keyflg slot this class reads or writes.
	/// </summary>
	enum keyEvent{
		open,
	}
	/// <summary>
	/// Each member's value is an index into scenarios (DoorOn 0, DoorOff 1, KeyOn 2, KeyOff 3,
	/// keyOpen 4), so scenarios must hold at least five lines.
	/// </summary>
	enum text{
		DoorOn,
		DoorOff,
		KeyOn,
		KeyOff,
		keyOpen,
	}
	//イベントスクリプト
	EventManager eve;
	GameObject canvas;

	/// <summary>
	/// Keyflg[0] turns true in KeyOpen and from then on decides both what the keyhole shows and
	/// whether the door can open.
	/// </summary>
	public bool[] Keyflg;//鍵のアイテム
	/// <summary>
	/// Stays false until the first Door press made with the key; every press after that ends the
	/// chapter instead.
	/// </summary>
	public bool DoorOpenFlg;
	//シナリオ
	public string[] scenarios;

	//アイテム取得フラグ　実行されていない場合はfalse
	public Dictionary<string, bool>  keydate  =new Dictionary<string, bool>();

	//キー
	public string eventKey;

	/// <summary>
	/// keydate gets exactly one entry, eventKey set to false, so only an item whose name equals
	/// eventKey can unlock the door.
	/// </summary>
	void Start()
	{
		//アイテム取得  実行されていない場合はfalse
		keydate.Add (eventKey, false);

		//グローバル変数　イベントマネージャー読み出し
		canvas =GameObject.Find ("Canvas");
		// Every branch of Push and KeyOpen uses eve, so a Canvas carrying an EventManager must
		// exist when the scene starts.
		eve = canvas.GetComponent<EventManager> ();
	}
	public void Push(string push)
	{
		// Presses are routed by the string the button passes; an unlisted string does nothing.
		switch (push) {
		case "Door":
			//キーがあるか
			if (Keyflg [(int)keyEvent.open]) {
				// First press with the key: plays the door sound, changes the background, shows
				// the DoorOn line and sets DoorOpenFlg.
				if (!DoorOpenFlg) {
                    // The background sprite depends on the active scene name; a scene outside
                    // these lists keeps its background but still gets the text and the flag.
                    SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("door_open");
					//シーン取得
					if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter1_2"
						|| UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter1_1" 
						|| UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter3_2" 
						|| UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter3_1") {
						//背景変更
						eve.ChangeBackGroundSprite (this.gameObject, "cp1_3_3");
					} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter2_1"
						|| UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter5_1" 
						|| UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter5_2") {

						eve.ChangeBackGroundSprite (this.gameObject, "cp2_4_2");
					} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter2_2") {
						eve.ChangeBackGroundSprite (this.gameObject, "mp2_cp2_3_3");
                    }else if(UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter4_1"|| 
					UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter4_2")
					{
						eve.ChangeBackGroundSprite (this.gameObject, "mp4_1_3_a");
					}

					//扉あけるセリフ
					eve.SetTextMassage (scenarios [(int)text.DoorOn]);
					DoorOpenFlg = true;

				}else
				{
					// Second press with the key: GameDate.ChapterChange becomes GameClear before
					// the fade starts, and the scene loaded is the one nowScene maps the chapter
					// to, e.g. Chapter2_2 loads mp2_cp2_b.
					GameDate.ChapterChange = "GameClear" ;
					// nowScene gives null outside Chapter1_1 to Chapter5_2.
					//中間画面決定:数字　nowSceneで認識
					//画面遷移処理　0.3秒
					FadeManager.Instance.LoadLevel (nowScene (),0.3f ,false);
				}
			} else {
                // No key yet: the door stays shut and only the DoorOff line is shown.
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("key_lock");
				//シナリオ送り
				eve.SetTextMassage (scenarios [(int)text.DoorOff]);
			}
			break;
		case "KeyHole":
			//キーホールアイテムクリック
			KeyOpen ();
			break;
		// KeyHoleUp and Back show and hide the close-up keyhole object; a press on the keyhole
		// itself is handled by KeyOpen.
		case "KeyHoleUp":
			//キーホールクリック
			eve.ObjectSetActive ("KeyHoleUp", true);
			break;
		case "Back":
			eve.ObjectSetActive ("KeyHoleUp", false);
			break;


		}
	}
	/// <summary>
	/// Once the key is in place only the keyOpen line is shown. Otherwise the selected inventory
	/// item is checked: if its name is a keydate entry still false, the key is used up, the
	/// close-up and DoorKey objects are hidden, the chapter clear flag is set and GameDate is
	/// saved.
	/// </summary>
	public void KeyOpen()
	{
		//キーあるか
		if (Keyflg [(int)keyEvent.open]) {
			//シナリオ送り
			eve.SetTextMassage (scenarios[(int)text.keyOpen]);
		} else {
			// Stays true unless the matching-key branch runs, so no selection, a wrong item or an
			// already used key all end with the KeyOff line.
			bool otherClick = true;

			//アイテムを取出
			GameObject selectItem =eve.GetSelectItem ();
			//fromインベントリーじゃ無い時はnull

			//アイテムがあるか確認
			if (selectItem != null) {
				//アイテム名取得
				string name = selectItem.name;

				//keydateに鍵があるか　鍵アイテム未取得判定
				if (keydate.ContainsKey (name) && keydate [name] == false) {
                    SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("key_open");
                    //キーフラグ追加
                    Keyflg [(int)keyEvent.open] = true;

					//フレーム消し
					eve.ReleaseFrame ();

					//実行イベントがfalse　1度だけ実行
					keydate [name] = true;

					//シナリオ送り
					eve.SetTextMassage (scenarios [(int)text.KeyOn]);
					otherClick = false;

					//	アイテム削除 選択しているアイテム
					eve.Delete ();
					eve.ObjectSetActive ("KeyHoleUp", false);
					eve.ObjectSetActive ("DoorKey", false);
					// ClearFlg runs before save, so the clear flag it sets is among the values
					// GameDate.save writes.
					ClearFlg ();
					GameDate.save ();
				} 
			} 
			if (otherClick)  {
				//シナリオ送り　違うアイテムを表示します
				eve.SetTextMassage (scenarios [(int)text.KeyOff]);
			}
		}
	}
	/// <summary>
	/// Maps the active chapter scene name to the scene loaded after clearing it, e.g. Chapter3_1
	/// gives mp3_cp1_b; the checks have no else, but the names differ, so at most one matches.
	/// </summary>
	public string nowScene()
	{
		//現在のシーン
		string key = null;
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Chapter1_1") 
		{
			key ="mp1_cp1_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter1_2") 
		{
			key ="mp1_cp2_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter2_1") 
		{
			key ="mp2_cp1_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter2_2") 
		{
			key ="mp2_cp2_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter3_1") 
		{
			key ="mp3_cp1_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter3_2") 
		{
			key ="mp3_cp2_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter4_1") 
		{
			key ="mp4_cp1_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter4_2") 
		{
			key ="mp4_cp2_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter5_1") 
		{
			key ="mp5_cp1_b";
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name =="Chapter5_2") 
		{
			key ="mp5_cp2_b";
		}

		return key;

	}

	/// <summary>
	/// Sets the GameDate clear flag for the active chapter scene; any other scene name changes
	/// nothing.
	/// </summary>
	public void ClearFlg()
	{
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter1_1")
		{
			GameDate.Chapter1_1_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter1_2")
		{
			GameDate.Chapter1_2_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter2_1")
		{
			GameDate.Chapter2_1_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter2_2")
		{
			GameDate.Chapter2_2_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter3_1")
		{
			GameDate.Chapter3_1_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter3_2")
		{
			GameDate.Chapter3_2_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter4_1")
		{
			GameDate.Chapter4_1_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter4_2")
		{
			GameDate.Chapter4_2_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter5_1")
		{
			GameDate.Chapter5_1_Clear= true;
		}
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name =="Chapter5_2")
		{
			GameDate.Chapter5_2_Clear= true;
		}
	}
}
