/*
 * Keeps the inventory selection and shared UI pieces (the Canvas, an item-get panel and a
 * selection frame) in static fields, so other scripts reach them without a reference. Start fills
 * canvas and frame, so methods that use them need Start to have run first.
 */
using UnityEngine;
using System.Collections.Generic;//Sprite,Image,Dictionaryで使用
using UnityEngine.UI;

public class ItemManager : MonoBehaviour {
	//選択された情報が入る
	public static GameObject SelectItem;

	public static GameObject panel ;
	public static GameObject canvas=null ;
	public static GameObject frame ;

	public void Start()
	{
		canvas =GameObject.Find ("Canvas");
		frame =common.Unit.FindGameObject (canvas.transform ,"Frame");

	}
	//情報を選んだら呼ばれる
	public static void SetSelectItem(GameObject item)
	{
		SelectItem = item;
	}

	public static GameObject GetSelectItem()
	{
		return SelectItem;
	}
	public static void deleteItem(){
		Destroy (SelectItem);
	}
	public static void GetItemPanel(GameObject getItem){
		// A new panel is created on each call; panel keeps only the newest, and that is the one
		// DeleteItemPanel destroys.
		Object _panel = common.Unit.FindPrefab ("ItemPrefab/GetItemPanel");//アイテム取得パネル
		panel = Instantiate (_panel) as GameObject;
		common.Unit.SetParent (canvas,panel);
		Zoom zoom=panel.GetComponent<Zoom>();
		// The picked-up item is shown by copying the sprite of its Image onto the panel's Zoom
		// component.
		zoom.sprite =getItem.GetComponent <Image>().sprite;
	}
	public static void DeleteItemPanel(){
		Destroy (panel);
	}
	//ｸﾘｯｸしたら文字盤が出てくる（押すとずらっと表示））scriptText
	public static void SetTextMassage(string str)
	{	
		//画面に出てくる
		GameObject Massage = common.Unit.FindGameObject(canvas.transform,"Massage");
		Massage.SetActive (true);

		TextController controller =Massage.GetComponent<TextController>();
		controller.SetNextLine (str);
	}
	//ｱｲﾃﾑ消し
	public static void DeleteItem(GameObject obj){
		Destroy (obj);
	}
	//フレームを出す
	public static void SetFrame(GameObject obj)
	{
		// The frame is moved under the chosen item and centred at local zero; ReleaseFrame hides
		// it and puts it back under the Canvas.
		frame.SetActive (true);

		common.Unit.SetParent (obj,frame);
		frame.GetComponent<RectTransform>().localPosition =Vector3.zero;
	}
	//フレームを消す
	public static void ReleaseFrame()
	{
		frame.SetActive (false);
		common.Unit.SetParent (canvas,frame);
	}
}
