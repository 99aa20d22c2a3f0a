/*
 * Per-box record: expected doll name and whether it is currently placed.
 */
using UnityEngine;

public class HoldDollData
{
    public string CorrectDoll;
    public bool CorrectFlg;

    public HoldDollData(string str,bool flg2) {
        CorrectDoll = str;
        CorrectFlg = flg2;
    }
}
