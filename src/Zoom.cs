using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アイテムの拡大表示。sprite を自分の Image に出し、タップで閉じる。
/// </summary>
public class Zoom : MonoBehaviour {
	//表示する画像
	public Sprite sprite;

	void Update () {
		GetComponent<Image> ().sprite = sprite;
	}

	//タップ　取得パネルは ItemManager から消す
	public void Push () {
		if (ItemManager.panel == gameObject) {
			ItemManager.DeleteItemPanel ();
		} else {
			gameObject.SetActive (false);
		}
	}
}
