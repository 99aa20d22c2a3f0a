/*
 * Handles the opened drawer: opening shows its doll, clicking the doll takes it into the
 * inventory, and drawerUp closes the drawer view.
 */
using UnityEngine;

public class DrawerEvent : MonoBehaviour {

    GameObject canvas;
    EventManager eve;
    // Use this for initialization
    bool dollFlg = true;
    void Start() {
        canvas = GameObject.Find("Canvas");
        eve = canvas.GetComponent<EventManager>();
    }

    // Update is called once per frame
    void Update() {

    }

    public void Push(string name) {
        switch (name) {
            case "DrawerPush":
                eve.ChangeBackGroundSprite(this.gameObject,"cp5_2_3");
                if (dollFlg) {
                    eve.ObjectSetActive("doll2", true);
                }
                break;

            case "doll2":
                if (dollFlg) {
                    GameDate.HintFlg++;
                    eve.getItem("Doll2", "人形を手に入れた");
                    eve.ObjectSetActive("doll2", false);
                    dollFlg = false;
                }
                break;

            case "drawerUp":
                eve.ObjectSetActive("DrawerUp", false);
                break;
        }
    }
}
