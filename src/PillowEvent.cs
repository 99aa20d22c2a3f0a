/*
 * A pillow that yields the minute hand. Pressing it with Scissors selected splits it, and once
 * split, the next press takes MinuteHandItem and adds a hint. Every other press shows a message
 * chosen by whether the item was already taken.
 */
using UnityEngine;
using common;

public class PillowEvent : MonoBehaviour {
	EventManager eve;
	GameObject canvas;

	//・探偵事務所の枕
	public string[] scenarios;
	public enum message{
		DifferMessage,
		GetMessage,
		none,
	}

	private bool ItemFlg;
	private bool pillowSplit;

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
		if (item != null && pillowSplit == false) {
			if (item.name == "Scissors") {
				SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("hasami");
				pillowSplit = true;
				eve.ObjectSetActive ("Pillow_1", true);
				eve.Release ();
			}else{
				DifferSelectITem ();
			}
		} else {
			if (ItemFlg == false && pillowSplit == true) {
				GameDate.HintFlg = GameDate.HintFlg + 1;
				GameObject Pillow_1 = Unit.FindGameObject (canvas.transform, "Pillow_1");
				eve.ChangeImageSprite (Pillow_1, "Pillow_2");
				ItemFlg = true;
				eve.getItem ("MinuteHandItem", scenarios [(int)message.GetMessage]);
			}else{
				DifferSelectITem ();
			}
		}
	}

	public void DifferSelectITem(){
		if (ItemFlg == false) {
			eve.SetTextMassage (scenarios [(int)message.DifferMessage]);
		} else {
			eve.SetTextMassage (scenarios [(int)message.none]);
		}
	}
}
