/*
 * Pairs an integer candle id with a lit flag, both set by the constructor.
 */
using UnityEngine;

public class candleData
{
    public int Id;
    public bool fireFlg;

    public candleData(int id, bool fireflg) {
        Id = id;
        fireFlg = fireflg;
    }
}
