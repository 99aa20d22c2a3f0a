/*
 * Handles clicks in one scene through the EventManager on this same object: picking up three dolls
 * and opening or closing the desk and drawer close-up views.
 */
using UnityEngine;

public class Chapter5_1Event : MonoBehaviour {

    EventManager eve;
    // Use this for initialization
    void Start() {
        eve = this.gameObject.GetComponent<EventManager>();
    }

    // Update is called once per frame
    void Update() {

    }

    public void Push(string name) {

        switch (name) {

            // Each doll pickup raises the shared hint counter, adds the doll to the inventory with
            // a message and hides its scene object, so it cannot be clicked again.
            case "doll1":
                GameDate.HintFlg++;
                eve.getItem("Doll1", "人形を手に入れた");
                eve.ObjectSetActive("doll1", false);
                break;

            case "doll3":
                GameDate.HintFlg++;
                eve.getItem("Doll3", "人形を手に入れた");
                eve.ObjectSetActive("doll3", false);
                break;

            case "doll4":
                GameDate.HintFlg++;
                eve.getItem("Doll4", "人形を手に入れた");
                eve.ObjectSetActive("doll4", false);
                break;

            case "drawerUp":
                eve.ObjectSetActive("DrawerUp", true);
                break;

            case "DeskUp":
                eve.ObjectSetActive("DeskUp", true);
                break;

        }
    }

    public void Back(string name) {

        switch (name) {

            case "DeskUp":
                eve.ObjectSetActive("DeskUp", false);
                break;
        }

    }
}
