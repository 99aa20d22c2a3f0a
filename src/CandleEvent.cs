/*
 * Runs a three-candle puzzle: the player swaps candles between three positions and lights or
 * snuffs them with a Match, and a matching arrangement grants a key item once. Push and CandlePush
 * change the two parallel arrays, spritechange redraws each position from them, and Answer checks
 * the result after each input. Start must run first to fill candleObj and find the EventManager
 * the other methods use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CandleEvent : MonoBehaviour {

    GameObject canvas;
    EventManager eve;

    /// <summary>
    /// Direct children of the Candles object in hierarchy order; spritechange indexes the first
    /// three as positions 0 to 2.
    /// </summary>
    List<GameObject> candleObj = new List<GameObject>();

    /// <summary>
    /// candleNum[i] is the candle at position i; fireFlg[i] is whether position i is lit.
    /// </summary>
    int[] candleNum = new int[] { 1, 2, 3 };
    bool[] fireFlg = new bool[3];
    /// <summary>
    /// Answer's target; a lit position counts as its number plus 5, so 682 means gold lit at
    /// position 0, copper lit at position 1 and silver unlit at position 2.
    /// </summary>
    string answer ="682";
    /// <summary>
    /// Cleared after the reward so the key item is granted only once.
    /// </summary>
    bool KeyItemFlg = true;
	// Use this for initialization
	void Start () {
        canvas = GameObject.Find("Canvas");
        eve = canvas.GetComponent<EventManager>();

        GameObject Candles = common.Unit.FindGameObject(canvas.transform, "Candles");
        foreach(Transform obj in Candles.GetComponentInChildren<Transform>()) {
            candleObj.Add(obj.gameObject);
        }

    }

    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// Buttons 1, 2 and 3 swap positions 0/1, 0/2 and 1/2; the display is refreshed and the answer
    /// rechecked for every name, including ones that match no case.
    /// </summary>
    public void Push(string name) {
        switch (name) {
            case "1":
                change(0,1);
                break;

            case "2":
                change(0, 2);
                break;

            case "3":
                change(1, 2);
                break;

            case "CandleUp":
                eve.ObjectSetActive("CandleUp", false);
                break;
        }
        spritechange();
        Answer();
    }

    public void CandlePush(int name) {
        GameObject selectItem = eve.GetSelectItem();
        if(selectItem != null) {
            if(selectItem.name == "Match") {
                
                // The sound plays only when lighting, not when snuffing.
                if(fireFlg[name] == false) {
                    SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("match");
                }

                fireFlg[name] = !fireFlg[name];
                spritechange();
            }
        }
        Answer();
    }

    /// <summary>
    /// Swaps the flame flag along with the candle number so a lit candle stays lit when it moves.
    /// </summary>
    public void change(int a ,int b) {
        int C = candleNum[a];
        candleNum[a] = candleNum[b];
        candleNum[b] = C;

        //切り替え
        bool flg = fireFlg[a];
        fireFlg[a] = fireFlg[b];
        fireFlg[b] = flg;
    }

    public void spritechange() {
        for(int i = 0; i < 3; i++) {
            eve.ChangeImageSprite(candleObj[i], GetSprite(i));
        }
    }

    /// <summary>
    /// Returns the sprite name for the candle at position i and, as a side effect, shows or hides
    /// that position's flame object (fire_1 to fire_3) to match fireFlg.
    /// </summary>
    public string GetSprite(int i) {

        string str = null;
        switch (candleNum[i].ToString()) {
            case "1":
                str = "mp5_2_candle_gold";
                break;

            case "2":
                str = "mp5_2_candle_silver";
                break;

            case "3":
                str = "mp5_2_candle_copper";
                break;
        }

        switch (i.ToString()) {
            case "0":
                if (fireFlg[i]) {
                    eve.ObjectSetActive("fire_1", true);
                }
                else {
                    eve.ObjectSetActive("fire_1", false);
                }
                break;

            case "1":
                if (fireFlg[i]) {
                    eve.ObjectSetActive("fire_2", true);
                }
                else {
                    eve.ObjectSetActive("fire_2", false);
                }
                break;

            case "2":
                if (fireFlg[i]) {
                    eve.ObjectSetActive("fire_3", true);
                }
                else {
                    eve.ObjectSetActive("fire_3", false);
                }
                break;
        }
        return str;
    }

    /// <summary>
    /// Builds one digit per position; for example gold unlit, copper lit and silver unlit gives "1"
    /// + "8" + "2" = "182".
    /// </summary>
    public void Answer() {
        string str = string.Empty;

        for(int i = 0; i < 3; i++) {
            if (fireFlg[i]) {
                str += (candleNum[i] + 5).ToString();
            }
            else {
                str += candleNum[i];
            }
        }

        if(str == answer && KeyItemFlg) {
            GameObject candle = common.Unit.FindGameObject(canvas.transform, "candle");
            eve.ChangeImageSprite(candle, "candle2");
            KeyItemFlg = false;
            eve.getItem("KeyItem",string.Empty);
            GameDate.Chapter5KeyItemFlg = true;
        }
    }
}
