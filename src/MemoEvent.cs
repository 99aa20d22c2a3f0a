/*
 * A memo in the inventory. In Repeat state every press plays a sound and shows its panel with the
 * first scenario line, while in Special state it merges with another memo into Memo3 or else
 * becomes the selected item.
 */
using UnityEngine;

public class MemoEvent : MonoBehaviour {
	public enum State
	{
		Repeat,	//シナリオを何回も見せる
		Special	//link
	}

	//・探偵事務所のメモ
	GameObject canvas;
	EventManager eve;
	public string[] scenarios;
	public State state;

	// Use this for initialization
	void Start () {
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Push()
	{
		switch (state) {
		case State.Repeat:
			SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("paper");
			eve.GetItemPanel (this.gameObject);
			eve.SetTextMassage (scenarios [0]);
			break;
		case State.Special:
			GameObject item = eve.GetSelectItem ();
			// Example: pressing Memo1 with Memo2 selected merges them; with Memo1 itself or an
			// unrelated item selected, Memo1 just becomes selected.
			if (item != null && item.name != this.name) {
				if (item.name == "Memo1" || item.name == "Memo2") {
					GameDate.HintFlg = GameDate.HintFlg + 1;
					eve.getItem ("Memo3", "メモを一つにした。");
					eve.Release ();
					GameObject.Destroy(this.gameObject);
				}else{
					eve.SetSelectItem (this.gameObject);
					eve.SetFrame (this.gameObject);
				}
			} else {
				eve.SetSelectItem (this.gameObject);
				eve.SetFrame (this.gameObject);
			}
			break;

		default:
			break;
		}
	}
}
