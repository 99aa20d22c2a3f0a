/*
 * Lets the player fit a selected light bulb into this lamp once, then reports the lit lamp to
 * Chapter2_2Event on the canvas.
 */
using UnityEngine;

public class LampEvent : MonoBehaviour {

 private GameObject canvas;
 private EventManager eve;

 public string[] text;

 public bool Lightflg;

 void Start()
 {
 canvas = GameObject.Find ("Canvas");
 eve = canvas.GetComponent<EventManager> ();
 }
 void Update () {
 }
 public void Push()
 {
 	GameObject item = eve.GetSelectItem ();
		
		if (item != null && Lightflg == false) {
			if (item.name == "LightBulb1" || item.name == "LightBulb2") {
                // The GameObject name picks the lit overlay: Light1 shows LightOn1, and any other
                // name shows LightOn2.
                if(this.name == "Light1")
                {
                   eve.ObjectSetActive ("LightOn1", true);
                }else{
                   eve.ObjectSetActive ("LightOn2", true);
                }
				GetComponent<UnityEngine.UI.Image> ().color = new Color (255, 255, 255, 255);
				Lightflg = true;
				eve.SetTextMassage (text [1]);
				eve.Release ();
                canvas.GetComponent<Chapter2_2Event>().LampCount();
			}
		} else if(Lightflg == false){
			eve.SetTextMassage(text[0]);
		}
    } 
}
