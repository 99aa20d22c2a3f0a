/*
 * A breakable figurine with three modes. In Destruction, the default, pressing it with the item
 * named eventKey selected breaks it once and switches to TakeItem. The next press hands over the
 * Key and leaves mode at none, where presses only repeat the end text.
 */
using UnityEngine;
using System.Collections.Generic;
using common;

public class DogFigurineEvent : MonoBehaviour {
	private enum ObjectMode{
		Destruction,		//置物を壊すモード
		TakeItem,	//鍵を取るモード
		none,		//なんもなし
	}

	ObjectMode mode;

	/// <summary>
	/// Indexed by the Text enum, so four entries are needed.
	/// </summary>
	public string[] scenarios;		//小物専用シナリオ
	public string eventKey;			//置物系専用キー
	public Dictionary<string,bool> keydate;		//置物系専用ディクショナリー

	EventManager eve;
	GameObject canvas;
	public CreateItemDate itemDate;


	private enum Text{
		none,
		open,
		item,
		end,
	}

	// Use this for initialization
	void Start () {
		// Only eventKey is stored, so any other selected item falls through to the none text; its
		// value becomes true after the first break so the break can't repeat.
		keydate = new Dictionary<string, bool> ();
		keydate.Add (eventKey, false);
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
	}

	public void Push(){
		switch (mode) {
		case ObjectMode.Destruction:
			DestructionMode ();
			break;
		case ObjectMode.TakeItem:
			TakeItem ();
			mode = ObjectMode.none;
			break;
		case ObjectMode.none:
			eve.SetTextMassage (scenarios [(int)Text.end]);
			break;
		}
	}

	//置物を壊すモード
	public void DestructionMode(){
		bool flg = true;
		GameObject item = eve.GetSelectItem ();

		if (item != null) {
			string key = item.name;
			if (keydate.ContainsKey (key)) {
				if (keydate [key] == false) {
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("pottery_crash");
					eve.ReleaseFrame ();
					keydate [key] = true;
					eve.SetTextMassage (scenarios [(int)Text.open]);
					flg = false;
					eve.ChangeBackGroundSprite (this.gameObject, "cp1_1_4");
					mode = ObjectMode.TakeItem;
					eve.Delete ();
					GameObject background = Unit.FindGameObject(canvas.transform,"02");
					eve.ChangeBackGroundSprite (background, "cp1_1_6");

				}
			}
		}

		if (flg) {
			eve.SetTextMassage (scenarios [(int)Text.none]);
		}
	}

	//鍵をGETするモード
	public void TakeItem(){
		eve.getItem ("Key",scenarios[(int)Text.item]);
		eve.ChangeBackGroundSprite (this.gameObject, "cp1_1_5");
	}
}
