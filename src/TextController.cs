/*
 * Reveals a message one character per GameDate.Text_Speed_fix seconds; Push either completes the
 * reveal or hides the window.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "Massage" のメッセージ窓。一文字ずつ GameDate.Text_Speed_fix 秒ごとに出す。
/// 途中で押すと全文を出し、出しきってから押すと閉じる。
/// </summary>
public class TextController : MonoBehaviour {
	string line = "";
	int count;	//表示した文字数
	float time;

	//次のセリフ
	public void SetNextLine (string str) {
		line = str;
		count = 0;
		time = 0;
		GetComponentInChildren<Text> ().text = "";
	}

	void Update () {
		if (count < line.Length) {
			time += Time.deltaTime;
			// E.g. speed 0.05 with 1/60 s frames shows 2 characters after 7 frames, since the cast
			// rounds down.
			count = (int)Mathf.Min (time / GameDate.Text_Speed_fix, line.Length);
			GetComponentInChildren<Text> ().text = line.Substring (0, count);
		}
	}

	//タップ
	public void Push () {
		if (count < line.Length) {
			count = line.Length;
			GetComponentInChildren<Text> ().text = line;
		} else {
			gameObject.SetActive (false);
		}
	}
}
