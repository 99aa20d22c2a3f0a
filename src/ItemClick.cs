using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]

public class CreateItemDate
{

	//アイテム名
	public string keyItemName;
	//フラグの状態

	public bool keyFlg;

}




/// <summary>
/// Item button. An acquirable item shows its zoom and first line once. A post item counts the
/// hand-ins still needed in FlgCount.
/// </summary>
public class ItemClick : MonoBehaviour {


	//セリフ
	public string[] scenarios;

	//親オブジェクト
	public GameObject parentObject;

	//メッセージを表示するオブジェクト
	public GameObject massageObject;

    //zoom用
    public GameObject image;
	//プッシュ中ならtrue
	private bool push ;

	//ポスト用のフラグ
	public bool[] StateFlg;

	//アイテムの名前を記憶しておくための配列
	public string[] keyItemName;

	//条件がクリアすると+１される
	public int FlgCount;
	//アイテムの名前
	public string itemName;
	public int ID;
	

	//アイテムの状態
	public enum ItemState{
		ItemGet,    //アイテムを取得するとき
		ItemSelect, //アイテムを直接見ているとき
	}

	private ItemState itemState;

	//アイテムの種類
	public enum ItemType{
		AcquirableItem, //アイテムを取得できるもの
		PostItem,       //アイテムをポストできるもの
	}
	public ItemType itemType;


	// Use this for initialization
	void Start (){
		// The state only ever moves to ItemSelect. GetItem's zoom and message therefore happen on
		// the first push only, per scene load.
		itemState = ItemState.ItemGet;
	}

	//ボタンがプッシュされたのを検知したら
	public void StartPush(){
		
		//アイテムの種類によって条件分岐
		switch (itemType) {
		case ItemType.AcquirableItem:
			GetItem ();
			break;
		case ItemType.PostItem:
			PostItem ();
			break;
		}
	}

	//ボタンがプッシュされたのを終了したら
	public void StopPush(){
		push = false;
	}
	// Update is called once per frame
	void Update () {
		
		if (push) {
			
		}
	}

	//アイテムを取得したときの処理
	void GetItem(){

		switch (itemState) {

			//アイテムを取得したとき
		case ItemState.ItemGet:
			//アイテムを選択できるようにする
            image.SetActive(true);

            //生成方法を変えたので、スプライトの更新方法も変更
            Zoom zoom = image.GetComponent<Zoom>();

            // The zoom view shows the same sprite as this button.
            zoom.sprite = GetComponent<Image>().sprite;


            SetMassage (0);

			//アイテムボタンをに入力可能にする
			push = true;

			//アイテムの処理を次のステートへ進める
			itemState = ItemState.ItemSelect;
			break;

			//アイテムを選択したとき
		case ItemState.ItemSelect:
			break;
		}
	}

	void PostItem(){
		
		// FlgCount starts at its inspector value. Only 0, nothing left to hand in, shows line 0;
		// until then the selected item is handed in.
		if (FlgCount == 0)
			SetMassage (0);
		else {
			GameObject item = ItemManager.GetSelectItem ();
			FlgManagement (item != null ? item.name : null);
		}
	}
		
		

	//セリフを表示
	private void SetMassage(int num){

		//メッセージ表示オブジェクトを表示	
		massageObject.SetActive (true);

		TextController textController = massageObject.
			GetComponent<TextController> ();

		// Lines 0 to 3 are used, so scenarios needs at least four entries.
		textController.SetNextLine (scenarios [num]);
	}

	//対応するものか確認
	private void FlgManagement(string name){

		//該当するか確認しておくフラグ
		int Flg = 0;

		// keyItemName runs parallel to StateFlg and must be at least as long.
		for (int i = 0; i < StateFlg.Length; i++)
		{
			//アイテム名が該当するか検索
			if (!StateFlg[i] && keyItemName[i] == name) {

				Flg++;
				StateFlg[i] = true;
				FlgCount--;
				// One item fills the first matching slot only. The frame is a child of the item, so it goes first.
				ItemManager.ReleaseFrame();
				ItemManager.deleteItem();
				break;
			}
		}
		
		//条件が当てはまったら
		if (Flg == 1)
		{
			if (FlgCount == 0)
			{
				SetMassage(3);
			}
			else
			{
				SetMassage(2);
			}
		}
		
		//条件が当てはまらなかったら
		if (Flg == 0)
			SetMassage(1);
	}
}
