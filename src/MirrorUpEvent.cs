/*
 * Runs a coloring puzzle on the mirror close-up: spraying the Pigeon, Post and SunFlower with a
 * blue, red or yellow spray repaints that target and records a digit for it, and matching all
 * three digits to answer reveals the key. Push stores the target's slot in the shared number field
 * and then calls SelectColor, which reads the selected spray again, writes the digit into that
 * slot and returns the sprite name. correct checks the result after each push until solved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MirrorUpEvent : MonoBehaviour {

    GameObject canvas;
    EventManager eve;
    /// <summary>
    /// Public, so a value serialized on the component replaces this default; with 123 the solution
    /// is blue Pigeon, red Post and yellow SunFlower.
    /// </summary>
    public string answer = "123";
    /// <summary>
    /// Slots 0 to 2 for Pigeon, Post and SunFlower, holding 1 for blue, 2 for red and 3 for yellow;
    /// 0 means not sprayed yet.
    /// </summary>
    public string[] problem = new string[] { "0", "0", "0" };
    /// <summary>
    /// Slot chosen by Push for SelectColor to write; it must be set before SelectColor runs.
    /// </summary>
    int number;
    /// <summary>
    /// Set once solved; further sprays are ignored and correct stops running.
    /// </summary>
    bool answerflg;
    // Use this for initialization
    void Start () {
        canvas = GameObject.Find("Canvas");
        eve = canvas.GetComponent<EventManager>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Push(string name) {
        GameObject selectItem = eve.GetSelectItem();
        switch (name) {
            case "Pigeon":
                // Items other than the three sprays change nothing; the three spray cases differ
                // only in the spray they match, since SelectColor picks the color.
                if (selectItem != null) {
                    if (!answerflg) {
                        switch (selectItem.name) {
                            case "BlueSpray":
                                number = 0;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;

                            case "RedSpray":
                                number = 0;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;

                            case "YellowSpray":
                                number = 0;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;
                        }
                    }
                }
                break;

            case "Post":
                if (selectItem != null) {
                    if (!answerflg) {
                        switch (selectItem.name) {
                            case "BlueSpray":
                                number = 1;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;

                            case "RedSpray":
                                number = 1;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;

                            case "YellowSpray":
                                number = 1;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;
                        }
                    }
                }
                break;

            case "SunFlower":
                if (selectItem != null) {
                    if (!answerflg) {
                        switch (selectItem.name) {
                            case "BlueSpray":
                                number = 2;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;

                            case "RedSpray":
                                number = 2;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;

                            case "YellowSpray":
                                number = 2;
                                eve.ChangeImageSprite(common.Unit.FindGameObject(canvas.transform, name), SelectColor(name));
                                break;
                        }
                    }
                }
                break;

            case "Back":
                eve.ObjectSetActive("MirrorUp",false);
                break;
        }
        if (!answerflg) {
            correct();
        }
    }

    /// <summary>
    /// Returns the color prefix plus the target name, such as RedPost, as the sprite to show. It
    /// reads the selected item again, so a spray must still be selected; any other item gives an
    /// empty name and leaves the slot alone.
    /// </summary>
    public string SelectColor(string name) {
        GameObject selectItem = eve.GetSelectItem();
        string nameStr = string.Empty;

        switch (selectItem.name) {
            case "BlueSpray":
                nameStr = "Blue" + name;
                problem[number] = "1";
                break;

            case "RedSpray":
                nameStr = "Red" + name;
                problem[number] = "2";
                break;

            case "YellowSpray":
                nameStr = "Yellow" + name;
                problem[number] = "3";
                break;
        }
        return nameStr;
    }

    /// <summary>
    /// Joins the three slots, for example 1, 2 and 3 into 123, and compares the result with answer.
    /// </summary>
    public void correct() {
        string problemStr = problem[0] + problem[1] + problem[2];

        if (problemStr == answer) {
            answerflg = true;
            eve.ObjectSetActive("KeyGet", true);
            eve.SetTextMassage("ポロ");
        }
    }
}
