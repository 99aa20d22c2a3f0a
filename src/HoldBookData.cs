/*
 * Per-slot state for the bookshelf in Event: whether a book is held, which object, the expected
 * book name and whether it matches.
 */
using UnityEngine;

public class HoldBookData{
	public bool bookflg;						//本を持っているかどうか
	public GameObject holdbookObject;					//選択した本を欲し用
	public string CorrectBook;
	public bool CorrectFlg;

	public HoldBookData(bool flg, GameObject obj,string str,bool flg2){
		bookflg = flg;
		holdbookObject = obj;
		CorrectBook = str;
		CorrectFlg = flg2;
	}
}
