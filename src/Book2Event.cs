/*
 * A pickable item on the shelf. The first press adds it to the inventory through EventManager,
 * straightens and shows its image, and swaps the drawer background. Later presses select and frame
 * it like any held item, and StateChange skips straight to that selected-item behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using common;

public class Book2Event : MonoBehaviour {
	public enum State{
		GetItem, AcquiredItem
	}

	//・探偵事務所の本棚3冊目
	GameObject canvas;
	GameObject parent;
	State itemState;
	public string[] scenarios;
	public bool repeatPanel;
	EventManager eve;
	private enum massage{
		GetMessage,			//アイテムを手に入れたときのメッセージ
		UsedMessage			//アイテムを使用したときのメッセージ
	}


	void Start () {
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
	}

	//ボタンを押したときの処理
	public void Push(){
		switch (itemState) {
		case State.GetItem:
			eve.getItem (this.gameObject.name,scenarios[(int)massage.GetMessage]);
			itemState = State.AcquiredItem;

			RectTransform rect = this.GetComponent<RectTransform>();
			rect.localRotation = Quaternion.identity;

			Image image = this.GetComponent<Image> ();
			image.color = new Color (255,255,255,255);
			GameObject DrawerUp = Unit.FindGameObject(canvas.transform,"DrawerUp");
			// Storing the new sprite on the Canvas Event component makes later bottom-drawer
			// openings show the emptied drawer instead of the default.
			canvas.GetComponent<Event> ().bottomSprite = "cp2_2_5";
			eve.ChangeBackGroundSprite(DrawerUp,"cp2_2_5");
			GameDate.HintFlg = GameDate.HintFlg + 1;
			break;
		case State.AcquiredItem:
			eve.SetSelectItem (this.gameObject);
			eve.SetFrame (this.gameObject);
			if (repeatPanel == true) {
				eve.GetItemPanel(this.gameObject);
				eve.SetTextMassage(scenarios[(int)massage.GetMessage]);
			}
			break;

		default:
			break;
		}
	}

	public void StateChange(){
		itemState = State.AcquiredItem;
	}
}
