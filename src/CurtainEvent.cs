/*
 * Runs the office window scene: Start records and starts the rain BGM, and Push reacts to named
 * buttons. The first curtain press shows a line of text; every later one plays a sound and fires
 * the Curtain animator's Open trigger. The dog figurine zoom opens only while the curtain flag is
 * false.
 */
using UnityEngine;
using common;

public class CurtainEvent : MonoBehaviour {

	public enum flgType{
		curtain,		//カーテンのフラグ
		rabbitFigurine	//ウサギフィギュアのイベントフラグ
	}

	EventManager eve;
	GameObject canvas;
	GameObject figurinesObj;	//ウサギフィギュアファイル用
	/// <summary>
	/// Indexed by flgType, so it needs at least two entries set in the inspector.
	/// </summary>
	public bool[] flg;
	private bool textFlg;
 
	[Multiline()]
	public string[] CurtainText;

	//・探偵事務所のベッド
	[Multiline()]
	public string BedText;

	//・探偵事務所の陶器の犬
	public string PotteryText;

	// Use this for initialization
	void Start () {
		GameDate.BGM_Name = "rain_noise";
		SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("rain_noise");
		canvas = GameObject.Find("Canvas");
		eve = canvas.GetComponent<EventManager> ();
		figurinesObj = Unit.FindGameObject (canvas.transform, "DogFigurineUp");
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void Push(string push){
		switch (push) {
		case "curtain":
			// textFlg never resets, so only the very first curtain press shows the text.
			if (textFlg == false) {
				eve.SetTextMassage (CurtainText [0]);
				textFlg = true;
			} else {
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("curtain_out");
				flg [(int)flgType.curtain] = false;
				fadeCurtain ();
			}
			break;

			
		case "Dog":
			if (flg [(int)flgType.curtain] == false) {
				figurinesObj.SetActive (true);
			}

			break;

		case "Windou":
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("thunder");
			eve.SetTextMassage (CurtainText [1]);
			break;

		case "Down":
			figurinesObj.SetActive (false);
			break;

		case "Bed":
			eve.SetTextMassage (BedText);
			break;
		}
	}

	public void fadeCurtain(){
		GameObject Curtain = Unit.FindGameObject (this.transform, "Curtain");
		Curtain.GetComponent<Animator> ().SetTrigger ("Open");
	}

	public void DogPush(){
		eve.SetTextMassage (PotteryText);
	}
}
