using UnityEngine;
using UnityEngine.UI;
using common;

/// <summary>
/// "Canvas" に付けるシーンの窓口。アイテムとメッセージの処理は ItemManager に任せる。
/// </summary>
public class EventManager : MonoBehaviour {

	//選択中のアイテム
	public GameObject GetSelectItem () {
		return ItemManager.GetSelectItem ();
	}

	public void SetSelectItem (GameObject item) {
		ItemManager.SetSelectItem (item);
	}

	public void ReleaseSelectItem () {
		ItemManager.SetSelectItem (null);
	}

	public void SetFrame (GameObject obj) {
		ItemManager.SetFrame (obj);
	}

	public void ReleaseFrame () {
		ItemManager.ReleaseFrame ();
	}

	public void GetItemPanel (GameObject item) {
		ItemManager.GetItemPanel (item);
	}

	public void SetTextMassage (string str) {
		ItemManager.SetTextMassage (str);
	}

	//選択中のアイテムを消す
	public void Delete () {
		ItemManager.deleteItem ();
	}

	//選択中のアイテムを使い切る
	public void Release () {
		ReleaseFrame ();
		Delete ();
		ReleaseSelectItem ();
	}

	//キャンバスの下から名前で探す
	public GameObject GetObject (string name) {
		return Unit.FindGameObject (transform, name);
	}

	public void ObjectSetActive (string name, bool flg) {
		GetObject (name).SetActive (flg);
	}

	//Resources/Sprites の画像に差し替え
	public void ChangeImageSprite (GameObject obj, string name) {
		obj.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprites/" + name);
	}

	public void ChangeBackGroundSprite (GameObject obj, string name) {
		ChangeImageSprite (obj, name);
	}

	/// <summary>
	/// Moves the item of that name (hidden, or under "Hold") into "Inventory". A text shows the
	/// get-item panel and the message; an empty text gives the item silently.
	/// </summary>
	public void getItem (string itemName, string text) {
		GameObject item = GetObject (itemName);
		Unit.SetParent (GetObject ("Inventory"), item);
		item.SetActive (true);
		if (!string.IsNullOrEmpty (text)) {
			GetItemPanel (item);
			SetTextMassage (text);
		}
	}
}
