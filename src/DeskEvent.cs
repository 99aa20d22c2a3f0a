/*
 * Runs a doll placement puzzle on the desk: each of four boxes expects a particular doll, and the
 * puzzle is solved once every box holds its own doll. boxPush either places the selected doll into
 * an empty box or returns the doll in an occupied box to the inventory, keeping each box's
 * HoldDollData flag true only while the right doll sits in it; test then counts the flags. A box's
 * sprite doubles as its state, with a null sprite meaning empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DeskEvent : MonoBehaviour {

    GameObject canvas;
    EventManager eve;
    /// <summary>
    /// Set when all four boxes are correct; boxPush ignores every later click.
    /// </summary>
    bool Eventfinish;

    /// <summary>
    /// Box object name to the doll it expects; filled in Start, so boxPush needs Start to have run
    /// and name must be one of box1 to box4 or the indexer throws.
    /// </summary>
    Dictionary<string, HoldDollData> holdDollData = new Dictionary<string, HoldDollData>();

	// Use this for initialization
	void Start () {
        canvas = GameObject.Find("Canvas");
        eve = canvas.GetComponent<EventManager>();

        holdDollData.Add("box1",new HoldDollData("Doll4",false));
        holdDollData.Add("box2",new HoldDollData("Doll2",false));
        holdDollData.Add("box3",new HoldDollData("Doll1", false));
        holdDollData.Add("box4",new HoldDollData("Doll3", false));
    }

	// Update is called once per frame
	void Update () {
		
	}

    public void Push(string name) {

        switch (name) {
            case "DeskUp":

                eve.ObjectSetActive("Boxs", true);
                eve.ObjectSetActive("HintPush", true);
                eve.ObjectSetActive("drawerOpen", false);
                eve.ChangeBackGroundSprite(this.gameObject, "cp5_1_3");
                break;

            case "HintUp":
                eve.ObjectSetActive("HintUp", true);
                break;

            case "HintBack":
                eve.ObjectSetActive("HintUp", false);
                break;
        }
    }

    public void boxPush(string name) {
        if (Eventfinish) {
            return;
        }
        GameObject itemObj = eve.GetSelectItem();
        GameObject box = common.Unit.FindGameObject(canvas.transform, name);
        Image image = box.GetComponent<Image>();

        // An empty box takes the selected item; an occupied one gives its doll back.
        if (image.sprite == null) {
            if (itemObj != null) {

                //ドールが合っていたらTrue
                if (holdDollData[name].CorrectDoll == itemObj.name) {
                    holdDollData[name].CorrectFlg = true;
                }

                // A selected item that is not one of the four dolls leaves the box empty, so
                // nothing is consumed.
                switch (itemObj.name) {
                    case "Doll1":
                        image.color = new Color(255, 255, 255, 255);
                        eve.ChangeImageSprite(box, "cp5_doll_blue");
                        ChangeParent(itemObj);
                        break;

                    case "Doll2":
                        image.color = new Color(255, 255, 255, 255);
                        eve.ChangeImageSprite(box, "cp5_doll_yellow");
                        ChangeParent(itemObj);
                        break;

                    case "Doll3":
                        image.color = new Color(255, 255, 255, 255);
                        eve.ChangeImageSprite(box, "cp5_doll_black");
                        ChangeParent(itemObj);
                        break;

                    case "Doll4":
                        image.color = new Color(255, 255, 255, 255);
                        eve.ChangeImageSprite(box, "cp5_doll_green");
                        ChangeParent(itemObj);
                        break;
                }
            }
        }
        else {
            // The sprite name tells which doll to give back; clearing the flag keeps test from
            // counting a box that is about to be empty.
            switch (image.sprite.name) {
                case "cp5_doll_blue":
                    holdDollData[name].CorrectFlg = false;
                    eve.getItem("Doll1",string.Empty);
                    SpriteRelease(image);
                    break;

                case "cp5_doll_yellow":
                    holdDollData[name].CorrectFlg = false;
                    eve.getItem("Doll2",string.Empty);
                    SpriteRelease(image);
                    break;

                case "cp5_doll_black":
                    holdDollData[name].CorrectFlg = false;
                    eve.getItem("Doll3", string.Empty);
                    SpriteRelease(image);
                    break;

                case "cp5_doll_green":
                    holdDollData[name].CorrectFlg = false;
                    eve.getItem("Doll4", string.Empty);
                    SpriteRelease(image);
                    break;
            }
        }
        test();
    }

    /// <summary>
    /// Moves the placed doll under the Hold object and clears the current selection and frame, so
    /// it leaves the usable inventory while it sits in a box.
    /// </summary>
    public void ChangeParent(GameObject selectItem) {
        GameObject holdObj = common.Unit.FindGameObject(canvas.transform, "Hold");
        common.Unit.SetParent(holdObj, selectItem);
        eve.ReleaseSelectItem();
        eve.ReleaseFrame();
    }

    /// <summary>
    /// Alpha 0 hides the empty box, and the null sprite is what boxPush reads as empty.
    /// </summary>
    public void SpriteRelease(Image image) {
        image.color = new Color(255, 255, 255, 0);
        image.sprite = null;
    }

    /// <summary>
    /// Counts boxes whose flag is set; all four means solved, which reveals the Key object, shows a
    /// message and locks the desk through Eventfinish.
    /// </summary>
    public void test() {
        int correctCount = 0;
        foreach(var key in holdDollData.Keys) {
            if (holdDollData[key].CorrectFlg) {
                correctCount++;
            }
        }

        if (correctCount == 4) {
            eve.ObjectSetActive("Key", true);
            Eventfinish = true;
            eve.SetTextMassage("何かが落ちる音がした。");
        }
    }
}
