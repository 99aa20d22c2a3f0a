/*
 * A four-dial combination lock. Each dial method steps its digit by the given amount, wraps it
 * within 0 to 9 and redraws the matching digit image. Answer compares the digits read left to
 * right with correctNumber, and a match tells Chapter1_2Event the lock is open, hides the lock and
 * makes the key item available.
 */
using UnityEngine;
using common;

public class KeyLock : MonoBehaviour {
	GameObject canvas;
	EventManager eve;

	//・探偵事務所の鞄
	public string[] scenarios;		//鍵穴専用シナリオ
	private int Min = 0;
	public int NumberRight;
	public int NumberCenter1;
	public int NumberCenter2;
	public int NumberLeft;
	private GameObject No1;
	private GameObject No2;
	private GameObject No3;
	private GameObject No4;
	public string correctNumber = "1234";		//正解の番号
	private int Max = 9;

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
		No1 = Unit.FindGameObject(canvas.transform,"No.1");
		No2 = Unit.FindGameObject(canvas.transform,"No.2");
		No3 = Unit.FindGameObject(canvas.transform,"No.3");
		No4 = Unit.FindGameObject(canvas.transform,"No.4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Wrap example: 9 plus 1 gives 10 and resets to 0; 0 minus 1 gives -1 and resets to 9. Right
	/// draws on No.4, Left on No.1.
	/// </summary>
	public void Right(int num){
		NumberRight = NumberRight + num;
		if (NumberRight < Min) {
			NumberRight = Max;
		}
		if (NumberRight > Max) {
			NumberRight = Min;
		}

		eve.ChangeImageSprite (No4, "cp3_number" + NumberRight);
	}

	public void Center1(int num){
		NumberCenter1 = NumberCenter1 + num;
		if (NumberCenter1 < Min) {
			NumberCenter1 = Max;
		}
		if (NumberCenter1 > Max) {
			NumberCenter1 = Min;
		}

		eve.ChangeImageSprite (No2, "cp3_number" + NumberCenter1);
	}

	public void Center2(int num){
		NumberCenter2 = NumberCenter2 + num;
		if (NumberCenter2 < Min) {
			NumberCenter2 = Max;
		}
		if (NumberCenter2 > Max) {
			NumberCenter2 = Min;
		}

		eve.ChangeImageSprite (No3, "cp3_number" + NumberCenter2);
	}

	public void Left(int num){
		NumberLeft = NumberLeft + num;
		if (NumberLeft < Min) {
			NumberLeft = Max;
		}
		if (NumberLeft > Max) {
			NumberLeft = Min;
		}

		eve.ChangeImageSprite(No1, "cp3_number" + NumberLeft);
	}


	public void Answer(){
		// Order is Left, Center1, Center2, Right, so the default "1234" needs those dials at 1, 2,
		// 3 and 4.
		string number = NumberLeft.ToString ()+NumberCenter1.ToString ()+NumberCenter2.ToString ()+NumberRight.ToString ();
		if (correctNumber == number) {
			canvas.GetComponent<Chapter1_2Event> ().keyRelease ();
			this.gameObject.SetActive (false);
			eve.SetTextMassage ("ガチャ！！");
			eve.ChangeImageSprite (eve.GetObject ("Bag2"), "mp1_cp2_2_4");
			GameDate.Chapter1KeyItemFlg = true;
			eve.ObjectSetActive ("KeyItem2",true);
		} else {
			// A wrong combination only logs and leaves every dial where it is.
			Debug.Log ("はずれ");
		}
	}
}
