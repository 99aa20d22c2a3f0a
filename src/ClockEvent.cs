/*
 * A clock repair puzzle. TouchClock installs the hour or minute hand when the matching inventory
 * item is selected, which unlocks turning that hand, and Touch checks the two hand positions
 * against correctNumber to reveal the Key. Positions are kept as numbers and drawn as rotations.
 */
using UnityEngine;
using common;

public class ClockEvent : MonoBehaviour {
	GameObject canvas;
	EventManager eve;

	//・探偵事務所の時計
	public GameObject hour;	//時計の時針用
	public GameObject minute;	//時計の分針用
	public bool hourFlg;//時計を修理するためのフラグ
	public bool minuteFlg;//時計を修理するためのフラグ
	public float hourNum;//時計の針の数字
	public float minuteNum;//時計の針の数字

	public string clockText;
	public string GetItemText;
	public string correctNumber = "12";		//正解の番号
	private int Max = 12;			//数字の最大値
	private int Min = 1;			//数字の最小値
	public float Angle = -30f;	//時計の針の回転数

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
		// These lookups replace whatever hand objects were assigned in the inspector.
		hour = Unit.FindGameObject (canvas.transform,"HourHand");
		minute = Unit.FindGameObject (canvas.transform,"MinuteHand");
	}

	//時針を回す用
	public void TouchHour(float num){
		if (hourFlg == true) {
			hourNum = hourNum + num;
			// Only the upper bound wraps: at 12, a step of 1 gives 13, which resets to 1.
			if(hourNum > Max){
				hourNum = Min;
			}
			RectTransform rect = hour.GetComponent<RectTransform>();
			// Each step is 30 degrees clockwise, since negative Z turns clockwise; hour 3 gives
			// -90.
			float rot = Angle * hourNum;
			rect.localRotation = Quaternion.Euler (0,0,rot);
		}
	}

	//分針を回す用
	public void TouchMinute(float num){
		if (minuteFlg == true) {
			minuteNum = minuteNum + num;
			if (minuteNum > Max) {
				minuteNum = Min;
			}
			RectTransform rect = minute.GetComponent<RectTransform> ();
			float rot = Angle * minuteNum;
			rect.localRotation = Quaternion.Euler (0, 0, rot);
		}
	}

	public void Touch(){
		// Numbers are joined as text, so with whole-number steps the default "12" matches only
		// hour 1 with minute 2.
		string number = hourNum.ToString () + minuteNum.ToString ();
		if (correctNumber == number) {
			this.gameObject.SetActive (false);
			eve.SetTextMassage (GetItemText);
			GameObject key = Unit.FindGameObject (canvas.transform, "Key");
			key.SetActive (true);
		}
	}

	//時計
	public void TouchClock(){
		GameObject item = eve.GetSelectItem ();
		if (item != null) {
			if (item.name == "HourHandItem") {
				eve.ReleaseFrame();
				eve.Delete ();
				GameObject hour = Unit.FindGameObject (canvas.transform, "HourHand");
				hour.SetActive (true);
				hourFlg = true;
			}

			if (item.name == "MinuteHandItem") {
				eve.ReleaseFrame();
				eve.Delete ();
				GameObject minute = Unit.FindGameObject (canvas.transform, "MinuteHand");
				minute.SetActive (true);
				minuteFlg = true;
			}
		}

		// The hint text appears only while neither hand is installed.
		if (hourFlg == false && minuteFlg == false) {
			eve.SetTextMassage (clockText);
		}
	}
}
