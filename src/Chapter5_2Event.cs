/*
 * Routes clicks in another scene to the EventManager on this object: Push opens close-up panels,
 * picks up the acid and memo, and shows a line of text for the light, while Back closes some of
 * those panels. The CandleUp panel is closed by CandleEvent rather than here.
 */
using UnityEngine;

public class Chapter5_2Event : MonoBehaviour {

    EventManager eve;
    // Use this for initialization
    void Start () {
        eve = this.gameObject.GetComponent<EventManager>();
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void Push(string name) {
        switch (name) {
            case "PotUp":
                eve.ObjectSetActive("PotUp",true);
                break;

            case "CuttingBoardUp":
                eve.ObjectSetActive("CuttingBoardUp",true);
                break;

            case "ShelfUp":
                eve.ObjectSetActive("ShelfUp",true);
                break;

            // The acid hides its object after adding the item and the memo before, but either way
            // the object is hidden so it cannot be clicked again.
            case "acid":
                eve.getItem("Acid","酸を取得した！！");
                eve.ObjectSetActive("acid",false);
                break;

            case "memo":
                eve.ObjectSetActive("memo", false);
                eve.getItem("Memo","メモを取得した！！");
                break;

            case "CandleUp":
                eve.ObjectSetActive("CandleUp",true);
                break;

            case "silver":
                eve.ObjectSetActive("SilverUp", true);
                break;

            case "gold":
                eve.ObjectSetActive("GoldUp", true);
                break;

            case "copper":
                eve.ObjectSetActive("CopperUp", true);
                break;

            // The two light names only show a message and change no state.
            case "lightOn":
                eve.SetTextMassage("電気がついている。");
                break;

            case "lightOff":
                eve.SetTextMassage("電気が消えている。");
                break;

        }
    }

    public void Back(string name) {

        switch (name) {
            case "CuttingBoardUp":
                eve.ObjectSetActive("CuttingBoardUp",false);
                break;

            case "silver":
                eve.ObjectSetActive("SilverUp", false);
                break;

            case "gold":
                eve.ObjectSetActive("GoldUp", false);
                break;

            case "copper":
                eve.ObjectSetActive("CopperUp", false);
                break;
        }

    }
}
