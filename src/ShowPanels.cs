/*
 * Handles title-screen and in-game menu buttons: opening and closing panels, confirming before
 * leaving, and switching between the novel Config_Window and the main Canvas in the Player scene.
 * Panels are toggled by name through the EventManager on the Canvas. A leave request goes first to
 * YesNoWindou, which stores the target in nextScene and shows OneCushion, and YesNo then acts on
 * that stored value. In the Title scene, Title_Menu is hidden while a panel is open and shown
 * again when it closes.
 */
using UnityEngine;
using System.Collections.Generic;//Sprite,Image,Dictionaryで使
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Novel;

public class ShowPanels : MonoBehaviour {
	//オブジェクト取得
	GameObject titleMenu;

	//イベントスクリプト
	EventManager eve;
	GameObject canvas;

	/// <summary>
	/// Novel-side option and menu objects assigned in the Inspector; NovelConfig and Backconfig
	/// swap which of the two is active.
	/// </summary>
	public GameObject Noveloption ;
	public GameObject NovelMenu;

	//YESNOウィンド用　名前保存
	string nextScene;

	// Use this for initialization
	void Start () {
		//グローバル変数　イベントマネージャー読み出し
		canvas =GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();

		// titleMenu is looked up only in the Title scene and stays null elsewhere, which matches
		// showPanel and hidePanel touching it only when the scene is Title.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Title") {
            GameDate.BGM_Name = "Title";
            SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("Title");
			//タイトル画面の選択画面
			titleMenu = common.Unit.FindGameObject (canvas.transform, "Title_Menu");
		} 
	}
	public void startChilck()
	{
        // Enables click ordering, stops the title music, plays the tap sound and shows the Skip
        // object.
        StatusManager.enableClickOrder = true;
        SingletonMonoBehaviour<AudioManager>.Instance.StopBGM ();
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        eve.ObjectSetActive ("Skip",true);
	}

	//YESNOウィンドウ表示　遷移先を保存
	public void YesNoWindou(string name)
	{
		eve.ObjectSetActive ("OneCushion",true);
		nextScene =name;
	}
	//タイトルに戻るなどのyesboタンが押されたらsc遷移
	public void YesNo(bool flg)
	{
		// Yes leaves for the stored target; No only hides the confirmation window and keeps
		// nextScene as it was.
		if(flg){
			switch(nextScene)
			{
			// Leaving from the Player scene first re-enables event clicks, turns the Config_Window
			// canvas off and turns the main Canvas back on, the reverse of what test does.
			case"chapter":
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Player") {
                        StatusManager.enableEventClick = true;
					//ノベルのウィンドウを非表示
					GameObject NovelObj= GameObject.Find ("Config_Window");
					GameObject canvasObj = GameObject.Find ("Canvas");
					Canvas YesNo = NovelObj.GetComponent<Canvas> ();
					YesNo.enabled = false;
					Canvas canvas = canvasObj.GetComponent<Canvas> ();
					canvas.enabled = true;
				}

				FadeManager.Instance.LoadLevel("Select", 0.5f ,true);
				break;
			// Loads whatever scene name GameDate.ChapterChange holds at that moment.
			case"skip":
				//飛ばす　プレイヤー
				FadeManager.Instance.LoadLevel(GameDate.ChapterChange, 0.3f,true);
				break;
			case "title":
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Player") {
                        StatusManager.enableEventClick = true;
					//ノベルのウィンドウを非表示
					GameObject NovelObj= GameObject.Find ("Config_Window");
					GameObject canvasObj = GameObject.Find ("Canvas");
					Canvas YesNo = NovelObj.GetComponent<Canvas> ();
					YesNo.enabled = false;
					Canvas canvas = canvasObj.GetComponent<Canvas> ();
					canvas.enabled = true;
				}
				FadeManager.Instance.LoadLevel("Title", 0.5f ,true);
				break;
			}
		}else
		{
			eve.ObjectSetActive ("OneCushion",false);
		}
	}

	public void showPanel (string name) {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Title") {
			titleMenu.SetActive (false);
		} 
		switch (name) {
		case "option":
			eve.ObjectSetActive ("Option",true);
			break;
		case "menu":
			eve.ObjectSetActive ("Menu",true);
			break;
		// From the title, chapter select opens at once; anywhere else the Yes/No window asks
		// first.
		case "chapter":
			//タイトル　直行
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Title"){
				FadeManager.Instance.LoadLevel("Select", 0.3f ,true);
			}else{
				//メニュー画面　YESNOウィンドウで確認
				YesNoWindou(name);
			}
			break;
		case "ending":
			//画面遷移　動画
			FadeManager.Instance.LoadLevel("End", 0.3f ,true);
			break;

		case "skip":
			//テストから　飛ばす
			FadeManager.Instance.LoadLevel(GameDate.ChapterChange, 0.3f,true);
			break;
		case "hint":
			eve.ObjectSetActive ("Hint",true);
			break;
		case "title":
			YesNoWindou(name);
			break;
		case "credit":
			eve.ObjectSetActive ("Credit",true);
			break;
		}
	}

	public void hidePanel(string name){
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "Title") {
			titleMenu.SetActive (true);
		} 
		switch(name)
		{
		// Closing the options panel this way saves GameDate, so the changed settings are written
		// at that point.
		case"option":
			GameDate.save ();
			eve.ObjectSetActive ("Option",false);
			break;
		case"menu":
			eve.ObjectSetActive ("Menu",false);
			break;
		case"hint":
			eve.ObjectSetActive ("Hint",false);
			break;
		// ending closes the Menu panel rather than a panel of its own.
		case"ending":
			eve.ObjectSetActive ("Menu",false);
			break;
		case "credit":
			eve.ObjectSetActive ("Credit",false);
			break;
		}
	}
	//ノベル用　ｸﾘｯｸ処理と同じ
	public void NovelBackOption()
	{
        // Resumes the novel by re-enabling event clicks and moving to its next order, then hides
        // both panels.
        StatusManager.enableEventClick = true;
        NovelSingleton.GameManager.nextOrder ();
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        eve.ObjectSetActive ("Option",false);
		eve.ObjectSetActive ("Menu",false);
	}

	public void NovelTitle()
	{
		showPanel ("title");
	}
	public void NovelChapter()
	{
		showPanel ("chapter");
	}
	public void NovelConfig()
	{
		Noveloption.SetActive (true);
		NovelMenu.SetActive (false);
	}
	public void Backconfig()
	{
		GameDate.save ();
		Noveloption.SetActive (false);
		NovelMenu.SetActive (true);
	}
	//ゲーム終了後実行
	public void ReturnTitle()
	{
		FadeManager.Instance.LoadLevel("Title", 0.3f,true);
	}
	//渡されたオブジェクトの子供を返す
	GameObject Child_Search(GameObject parent, string child){
		return parent.transform.FindChild (child).gameObject;

	}
	public void DebugNovel()
	{
		FadeManager.Instance.LoadLevel("DebugNovel", 0.3f,true);
	}

	//yes/no
	public void test()
	{
        // The opposite of NovelBackMenu: disables click ordering, shows the Config_Window canvas
        // and hides the main Canvas.
        StatusManager.enableClickOrder = false;
        GameObject NovelObj= GameObject.Find ("Config_Window");
		GameObject canvasObj = GameObject.Find ("Canvas");
		Canvas YesNo = NovelObj.GetComponent<Canvas> ();
		YesNo.enabled = true;
		Canvas canvas = canvasObj.GetComponent<Canvas> ();
		canvas.enabled = false;
	}
	public void NovelBackMenu()
	{
        // Re-enables event clicks and moves the novel on, then hides Config_Window and shows the
        // main Canvas again.
        StatusManager.enableEventClick = true;
        NovelSingleton.GameManager.nextOrder ();
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        GameObject NovelObj= GameObject.Find ("Config_Window");
		GameObject canvasObj = GameObject.Find ("Canvas");
		Canvas YesNo = NovelObj.GetComponent<Canvas> ();
		YesNo.enabled = false;
		Canvas canvas = canvasObj.GetComponent<Canvas> ();
		canvas.enabled = true;
	}
}
