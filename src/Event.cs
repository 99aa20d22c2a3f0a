/*
 * Drives the office bookshelf and desk from the Canvas. Start indexes every descendant by name and
 * sets up three shelf slots, each expecting one book. Push opens and closes zoom views, toggles
 * the two drawers so only one counts as open, and shows description texts. bookPush places a
 * selected book into an empty slot or takes it back out, and test reveals the Key once all three
 * slots hold their expected books.
 */
using UnityEngine;
using UnityEngine.UI;
using common;
using System.Collections.Generic;

public class Event : MonoBehaviour {
	EventManager eve;
	private Dictionary<string,GameObject> childData = new Dictionary<string,GameObject>();
	private Dictionary<string,HoldBookData> holdBookData = new Dictionary<string, HoldBookData>();
	private bool topFlg;
	private bool bottomFlg;
	/// <summary>
	/// Book2Event replaces this with the emptied-drawer sprite after its item is taken, so the
	/// bottom drawer stops showing the book.
	/// </summary>
	public string bottomSprite = "cp2_2_4";
	bool AllBookClear;
	public string[] scenarios;
	public bool repeatPanel;	//シナリオを何度も表示させるためのフラグ
	bool item;

	//・探偵事務所の本だな
	public string bookRight;		//少し広めの隙間を見つけた
	public string bookClearance;	//隙間が空いているな？
	public string picture;			//.......。　変わった様子はない
	public string right;			//何も見当たらない
	public string desk;				//取っ手のついた引き出し


	// Use this for initialization
	void Start () {
		eve = this.gameObject.GetComponent<EventManager> ();
		setAllChild (this.transform);
		// Slot keys double as child object names in bookPush; the upper slot expects book3, middle
		// book2 and lower book1.
		holdBookData.Add ("upper",new HoldBookData (false, null,"book3",false));
		holdBookData.Add ("middle",new HoldBookData (false, null,"book2",false));
		holdBookData.Add ("lower",new HoldBookData (false, null,"book1",false));
	}
		
	//・探偵事務所
	public void Push(string name){
		switch (name) {
		case "BookShelfUp":	//本だなにズーム
			childData[name].SetActive (true);
			break;
		case "DrawerUp":		//引き出しにズーム
			childData[name].SetActive (true);
			break;
		case "Back":		//戻る
			childData ["BookShelfUp"].SetActive (false);
			childData ["DrawerUp"].SetActive(false);
			break;
		case "drawerTop":
			// The drawer overlay is shown only when this drawer was closed; clearing bottomFlg
			// records the other drawer as closed, since both share the DrawerUp sprite.
			if (topFlg == false) {
				childData ["drawer"].SetActive (true);
			}
			topFlg = !topFlg;
			string sprite = topFlg?"cp2_2_3":"cp2_2_2";
			eve.ChangeBackGroundSprite(childData["DrawerUp"],sprite);
			bottomFlg = false;
			break;

		case "drawerBottom":
			if (bottomFlg == false) {
				childData ["drawer"].SetActive (true);
			}
			bottomFlg = !bottomFlg;
			sprite = bottomFlg?bottomSprite:"cp2_2_2";
			eve.ChangeBackGroundSprite(childData["DrawerUp"],sprite);
			topFlg = false;
			if (bottomFlg) {
				childData ["book2"].SetActive (true);
			}
			break;

		// Pressing the overlay closes whichever drawer is open by pushing it again: with bottomFlg
		// true, drawerBottom toggles it to false and restores the closed sprite without reshowing
		// the overlay.
		case "drawer":
			childData ["drawer"].SetActive (false);
			if (bottomFlg == true) {
				this.Push ("drawerBottom");
			} else if (topFlg == true) {
				this.Push ("drawerTop");
			}
			break;

		case "MeasurementUp":
			eve.ObjectSetActive ("MeasurementUp",true);
			break;

		case "BookRight":
			eve.SetTextMassage(bookRight);
			break;

		case "picture":
			eve.SetTextMassage (picture);
			break;

		case "Right":
			eve.SetTextMassage (right);
			break;

		case "Desk":
			eve.SetTextMassage (desk);
			break;

		case "book":
			eve.SetTextMassage("下の方に分厚い本が並んでいる。");
			break;
		}
	}

	//本だな
	public void setAllChild(Transform root){
		for (int i = 0; i < root.childCount; i++) {
			Transform child = root.GetChild (i);
			if (!childData.ContainsKey (child.name)) {
				childData.Add (child.gameObject.name, child.gameObject);
			}
			if (child.childCount != 0) {
				this.setAllChild (child);
			}
		}
	}


	//探偵事務所の本だな
	public void bookPush(string str){
		GameObject item = eve.GetSelectItem ();
		if (holdBookData [str].bookflg == false) {
			if (item != null) {
				string fileName = null;
				switch (item.name) {
				case "book1":
					fileName = "cp2_book1b";
					break;
				case "book2":
					fileName = "cp2_book2b";
					break;
				case "book3":
					fileName = "cp2_book3b";
					break;
				}
				// A non-book item leaves fileName null and only shows the gap text.
				if (fileName != null) {
					this.ItemObjectHold (item);
					holdBookData [str].bookflg = true;
					holdBookData [str].holdbookObject = item;
					if(holdBookData [str].CorrectBook == item.name){
						holdBookData [str].CorrectFlg = true;
					}
					SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("book_insert");
					Image image = childData [str].GetComponent<Image>();
					// Full alpha makes the slot's image visible; removing a book sets alpha 0 to
					// hide it again.
					image.color = new Color(255,255,255,255);
					eve.ChangeImageSprite (childData [str], fileName);
					eve.ReleaseSelectItem ();
					eve.ReleaseFrame ();
				} else {
					eve.SetTextMassage (bookClearance);
				}
			} else {
				eve.SetTextMassage (bookClearance);
			}
		} else {
			// Once all books are correct, filled slots can no longer be emptied.
			if (AllBookClear == false) {
				Image image = childData [str].GetComponent<Image>();
				image.color = new Color(255,255,255,0);
				eve.getItem (holdBookData [str].holdbookObject.name, "本を手に入れた");
				holdBookData [str].holdbookObject = null;
				holdBookData [str].bookflg = false;
				holdBookData [str].CorrectFlg = false;
			}
		}
		this.test ();
	}

	//選択していたアイテムを持つ
	public void ItemObjectHold(GameObject selectItem){
		Unit.SetParent (childData["Hold"], selectItem);
	}

	public void test(){
		int correctCount = 0;
		foreach (string key in holdBookData.Keys) {
			if (holdBookData [key].CorrectFlg == true) {
				correctCount++;
			}
		}

		// Counts slots holding their expected book; the Key appears only the first time the count
		// reaches 3, because AllBookClear then stays true.
		if (correctCount == 3) {
			if (AllBookClear == false) {
				item = true;
				AllBookClear = true;
				childData["Key"].SetActive (true);
				eve.SetTextMassage ("何かが落ちる音がした。");
			}
		}
	}
}
