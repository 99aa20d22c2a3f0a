/*
 * Toggles the chair between two background sprites on each press, showing the Mallet child only
 * while the chair is moved, and shows a fixed text for the Calendar or Clock key passed to
 * PushEvent.
 */
using UnityEngine;
using common;

public class ChairEvent : MonoBehaviour {
	EventManager eve;
	GameObject canvas;
	public bool[] flg;

	//・探偵事務所の椅子
	public string CalendarText;
	public string ClockText;

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find("Canvas");
		eve = canvas.GetComponent<EventManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public enum mode{
		chair,
	}

	public void Push(){
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("chair_move");
		GameObject Mallet = Unit.FindGameObject(this.transform,"Mallet");

		// flg is filled in the inspector and needs at least one entry; element 0 holds whether the
		// chair is currently moved.
		if (flg [(int)mode.chair] == false) {
			eve.ChangeBackGroundSprite (this.gameObject, "cp1_2_2");
			if (Mallet != null) {
				Mallet.SetActive (true);
			}
			flg [(int)mode.chair] = true;
			return;
		} else {
			eve.ChangeBackGroundSprite(this.gameObject, "cp1_2_1");
			if (Mallet != null) {
				Mallet.SetActive (false);
			}
			flg [(int)mode.chair] = false;
			return;
		}
	}

	//・探偵事務所の椅子
	public void PushEvent(string str){
		switch (str) {
		case "Calendar":
			eve.SetTextMassage (CalendarText);
			break;
		case "Clock":
			eve.SetTextMassage (ClockText);
			break;
		}
	}
}
