/*
 * Fades its own Image to black, loads the next scene, then fades back in; LoadLevel only arms the
 * state, and Update, kept alive across the load, advances it each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 自分の Image を暗転させてシーンを切り替え、明ける。シーンをまたいで一つだけ残る。
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager> {
	bool fading;	//フェード中かどうか
	bool fadeIn;	//明けている途中ならtrue
	float time;
	float interval;
	string nextScene;
	bool stopBgm;

	void Awake () {
		//二つ目は消す
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
	}

	//interval 秒で暗転してから scene を読む　フェード中は受け付けない
	public void LoadLevel (string scene, float interval, bool stopBgm) {
		if (fading) {
			return;
		}
		fading = true;
		fadeIn = false;
		time = 0;
		nextScene = scene;
		this.interval = interval;
		this.stopBgm = stopBgm;
	}

	void Update () {
		if (!fading) {
			return;
		}
		// Clamping keeps alpha at most 1; e.g. interval 1 at 1/60 s per frame reaches full black
		// on frame 60, then the same count fades back in.
		time = Mathf.Min (time + Time.deltaTime, interval);
		float alfa = time / interval;
		if (fadeIn) {
			alfa = 1 - alfa;
		}
		GetComponent<Image> ().color = new Color (0, 0, 0, alfa);

		if (time < interval) {
			return;
		}
		if (fadeIn) {
			fading = false;
		} else {
			if (stopBgm) {
				SingletonMonoBehaviour<AudioManager>.Instance.StopBGM ();
			}
			SceneManager.LoadScene (nextScene);
			fadeIn = true;
			time = 0;
		}
	}
}
