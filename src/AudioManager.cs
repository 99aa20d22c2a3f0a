/*
 * Plays looping background music and one-shot effects loaded from Audio/ in Resources, keeping one
 * copy across scene loads; GameDate's flags and volumes are read on each call.
 */
using UnityEngine;

/// <summary>
/// BGM と SE を鳴らす。シーンをまたいで一つだけ残る。音は Resources/Audio から読む。
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager> {
	AudioSource bgm;
	AudioSource se;

	void Awake () {
		//二つ目は消す
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		// Two sources, so an effect never replaces the looping music clip.
		bgm = gameObject.AddComponent<AudioSource> ();
		se = gameObject.AddComponent<AudioSource> ();
	}

	//BGM_Flg がonならループ再生
	public void PlayBGM (string name) {
		if (GameDate.BGM_Flg) {
			bgm.clip = Resources.Load<AudioClip> ("Audio/" + name);
			bgm.loop = true;
			bgm.volume = GameDate.BGM_Volume;
			bgm.Play ();
		}
	}

	public void StopBGM () {
		bgm.Stop ();
	}

	//SE_Flg がonなら一回鳴らす
	public void PlaySE (string name) {
		if (GameDate.SE_Flg) {
			se.volume = GameDate.SE_Volume;
			se.PlayOneShot (Resources.Load<AudioClip> ("Audio/" + name));
		}
	}
}
