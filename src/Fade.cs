using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Fades this Image from opaque to transparent over fadetime seconds, then deactivates the object.
/// </summary>
public class Fade : MonoBehaviour {


    bool fadeflg=false;   // フェード途中かどうかのフラグ
    Color color;         // 画像の色と透過情報を格納する変数
    public float fadetime = 0.5F;   // フェードアウトにかける時間
    float time;          // 現在何秒かを格納する変数

    // Use this for initialization
    void Start () {
        // Alpha is time / fadetime, so it starts at 1. With fadetime 0.5, alpha is 0.5 after 0.25
        // s.
        time = fadetime; // 現在の時間を入れておくことで、フェードアウト直接にアクセスしても動作
        color = gameObject.GetComponent<Image>().color; // 自分のカラーを専用の変数に格納
    }
	
	// Update is called once per frame
	void Update () {

        // 毎フレーム何秒経過しているかを引いておく
            time -= Time.deltaTime;

        // フェードアウトの制限時間を経過したら
        if (time <= 0)
        {
            // 再度フェードアウトできるようにする
            // ※ 将来的に画像の差し替えなどをしてフェードアウトを再利用できるように
            time = fadetime;

            //色を透明にして
            gameObject.GetComponent<Image>().color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
            // オブジェクトを無効化
            gameObject.SetActive(false);
            return;

        }

        // 経過した時間をフェード完了までの全体時間で割って0から1に収める
        float alfa = time / fadetime;

        // カラー情報の透過率情報を時間に合わせて変更する
        color.a = alfa;
        GetComponent<Image>().color = color;

    }
}
