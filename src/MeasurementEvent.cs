/*
 * Two-step interaction with the measuring spot. In Put, pressing with book1, book2 or book3
 * selected shows that book's image and moves to take; any other selection or none shows booknone.
 * In take, the next press restores the empty image and returns to Put. Break resets the same way
 * and hides the zoom view.
 */
using UnityEngine;
using common;

public class MeasurementEvent : MonoBehaviour {
	enum Touch{
		Put,		//本を置く
		take		//本をとる
	}

	GameObject canvas;
	EventManager eve;
	Touch touch;
	public string bookput;		//本を本棚に戻す
	public string booknone;		//入らないな

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
	}

	// Update is called once per frame
	void Update () {
	
	}


	public void Push(){
		GameObject item = eve.GetSelectItem ();
		switch (touch) {
		case Touch.Put:
			if (item != null) {
				if (this.item (item) == true) {
					eve.SetTextMassage (bookput);
					touch = Touch.take;
				} else {
					eve.SetTextMassage (booknone);
				}
			} else {
				eve.SetTextMassage (booknone);
			}
			break;
		case Touch.take:
			GameObject Measurement = Unit.FindGameObject (canvas.transform, "Measurement");
			eve.ChangeImageSprite (Measurement, "cp2_2_6");
			touch = Touch.Put;
			break;
		}
	}

	//<---本探すぜ
	public bool item (GameObject item){
		bool flg = false;
		GameObject Measurement = Unit.FindGameObject (canvas.transform, "Measurement");

		if (item.name == "book1") {
			eve.ChangeImageSprite (Measurement, "cp2_2_6_a");
			flg = true;
		}

		if (item.name == "book2") {
			eve.ChangeImageSprite (Measurement, "cp2_2_6_b");
			flg = true;
		}

		if (item.name == "book3") {
			eve.ChangeImageSprite (Measurement, "cp2_2_6_c");
			flg = true;
		}

		return flg;
	}


	//・探偵事務所の本だな
	public void Break(){
		// Resetting touch here means reopening the view always starts in Put.
		touch = Touch.Put;

		GameObject Measurement = Unit.FindGameObject (canvas.transform, "Measurement");
		eve.ChangeImageSprite (Measurement, "cp2_2_6");

		eve.ObjectSetActive("MeasurementUp",false);
	}


}
