/*
 * Lives on the Canvas next to EventManager and drives the office room. Start indexes every
 * descendant by name, then Push dispatches button names to zoom views, item pickups and the bed
 * and bag steps. KeyLock.Answer sets LockFlg through keyRelease.
 */
using UnityEngine;
using common;
using System.Collections.Generic;

public class Chapter1_2Event : MonoBehaviour {
	EventManager eve;
	private Dictionary<string,GameObject> childData = new Dictionary<string,GameObject>();
	public bool ItemFlg = true;

	public string ItemGetText;
	public string NoneItem;//・探偵事務所の鞄
	public bool LockFlg;


	// Use this for initialization
	void Start () {
		eve = this.gameObject.GetComponent<EventManager> ();
		setAllChild (this.transform);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Push(string name){
		switch (name) {
		case "ClockUp":
			// childData indexing throws if no descendant has that name, so each key used here must
			// exist under this object when Start runs.
			childData[name].SetActive (true);
			break;
		case "CalendarUp":
			childData[name].SetActive (true);
			break;
		// Only the Bed case reaches BedEvent from here, so the BagUp and Bag cases run only when
		// BedEvent is called directly.
		case "Bed":
			BedEvent (name);
			break;
		case "Back":
			childData["ClockUp"].SetActive (false);
			childData["CalendarUp"].SetActive(false);
			childData["KeyLockUp"].SetActive(false);
			break;
		case "KeyItem":
			GameDate.Chapter1KeyItemFlg = true;
			eve.getItem("KeyItem","鍵を手に入れた。");
			eve.ObjectSetActive("KeyItem2",false);
			break;
		case "HourHand":
			GameDate.HintFlg = GameDate.HintFlg + 1;
			eve.ObjectSetActive ("hourHand",false);
			eve.getItem("HourHandItem","時計の短針を手に入れた。");
			break;
		}
	}

	//・探偵事務所
	public void setAllChild(Transform root){
		for (int i = 0; i < root.childCount; i++) {
			Transform child = root.GetChild (i);
			// Depth-first walk where the first object found with a name wins; later duplicates are
			// skipped and can't be reached by name.
			if (!childData.ContainsKey (child.name)) {
				childData.Add (child.gameObject.name, child.gameObject);
			}
			if (child.childCount != 0) {
				this.setAllChild (child);
			}
		}
	}


	//・探偵事務所
	public void BedEvent(string name){
		switch (name) {
		case "Bed":
			eve.ChangeBackGroundSprite(childData["02"],"cp1bg1_2-b");
			eve.ObjectSetActive ("Bag",true);
			eve.ObjectSetActive ("Bed",false);
			break;
		case "BagUp":
			if(LockFlg == false){
				childData ["KeyLockUp"].SetActive (true);
			}else{
				if(ItemFlg == true){
					ItemFlg = false;
				}
			}
			break;
		case "Bag":
			eve.ObjectSetActive ("Bag",false);
			eve.ObjectSetActive ("Bag2",true);
			break;
		}
	}

	public void keyRelease(){
		LockFlg = true;
	}
}
