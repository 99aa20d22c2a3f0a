/*
 * Runs a two-step cutting board interaction: cutting the meat with the Nife reveals a rusty key,
 * and clicking the key then takes it into the inventory as Key2. The GetItem field links the two
 * steps.
 */
using UnityEngine;

public class CuttingBoardEvent : MonoBehaviour {

    EventManager eve;
    GameObject canvas;
    bool GetItem;
	// Use this for initialization
	void Start () {
        canvas = GameObject.Find("Canvas");
        eve = canvas.GetComponent<EventManager>();
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void Push(string name) {
        GameObject item = eve.GetSelectItem();
        GameObject meatobj = common.Unit.FindGameObject(canvas.transform, "Meat");

        switch (name) {
            case "meatcut":
                if(item != null) {
                    if(item.name == "Nife") {
                        GetItem = true;
                        eve.ChangeImageSprite(meatobj, "mp5_2_2_8a");
                        eve.ObjectSetActive("RustyKey", true);
                        eve.Release();
                    }
                }
                break;

            case "RustyKey":
                // The key is granted only after a cut; clearing GetItem stops a second click from
                // granting it again until another cut.
                if (GetItem) {
                    GameDate.HintFlg++;
                    GetItem = false;
                    eve.ChangeImageSprite(meatobj, "mp5_2_2_8aa");
                    eve.ObjectSetActive("RustyKey", false);
                    eve.getItem("Key2","鍵をゲット");
                }
                break;
        }
    }
}
