/*
 * Runs a five-button safe lock: each button cycles its slot through three symbols, and when all
 * five slots match answer the safe opens and stays open. The memo case awards a key item and sets
 * the chapter 4 global flag.
 */
using UnityEngine;

public class SafeUpEvent : MonoBehaviour {

    GameObject canvas;
    EventManager eve;
    public string answer = "00112";
    /// <summary>
    /// Current slot values, where 1 shows Fire, 2 Grass and 0 Water. From this start, reaching
    /// 00112 takes one press each on Button1 and Button2, none on Button3 and Button5, and two on
    /// Button4 (2 to 0 to 1).
    /// </summary>
    string[] problem = new string[] { "2", "2", "1", "2", "2" };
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
        switch (name) {
            case "Button1":
                SelectColor(name,0);
                break;
            case "Button2":
                SelectColor(name, 1);
                break;
            case "Button3":
                SelectColor(name, 2);
                break;
            case "Button4":
                SelectColor(name, 3);
                break;
            case "Button5":
                SelectColor(name, 4);
                break;

            case "memo":
                eve.ObjectSetActive("memo", false);
                eve.getItem("KeyItem", "紙を手に入れた");
                GameDate.Chapter4KeyItemFlg = true;
                break;
            case "Back":
                eve.ObjectSetActive("SafeUp", false);
                break;

      
        }
        if (!answerflg) {
            correct();
        }
    }

    /// <summary>
    /// Advances slot i by one step, 0 to 1 to 2 and back to 0, and shows the symbol for the new
    /// value.
    /// </summary>
    public void SelectColor(string name,int i) {
        GameObject nameObj = common.Unit.FindGameObject(canvas.transform, name);

        switch (problem[i]) {
            case "0":
                eve.ChangeImageSprite(nameObj, "Fire");
                problem[i] = "1";
                break;

            case "1":
                eve.ChangeImageSprite(nameObj, "Grass");
                problem[i] = "2";
                break;

            case "2":
                eve.ChangeImageSprite(nameObj, "Water");
                problem[i] = "0";
                break;
        }
    }

    public void correct() {
        string problemStr = problem[0] + problem[1] + problem[2] + problem[3] + problem[4];

        if (problemStr == answer) {
            GameObject openObj = common.Unit.FindGameObject(canvas.transform, "Crazing");
            eve.ChangeImageSprite(openObj,"SafeOpen");
            answerflg = true;
            eve.ObjectSetActive("SafeOpen", true);
        }
    }
}
