/*
 * Settings panel for music, sound effects and text speed, whose buttons call Click_BGM, Click_SE
 * and Click_Speed. Each handler stores the choice in GameDate and swaps the on/off button images
 * loaded from Resources. Start replays all three with the saved GameDate values, so the panel
 * opens showing the stored settings. The button images are looked up by name with GameObject.Find
 * on every call, so those objects must be active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Option : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each of these calls also plays the tap sound, as a real click would.
		Click_BGM (GameDate.BGM_Flg);
		Click_SE (GameDate.SE_Flg);
		Click_Speed (GameDate.Speed_Flg);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Click_BGM(bool flg)
	{
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        //BGM_ONとOFFの2つの画像取得
        Image bgm_off = GameObject.Find("BGM_OFF").GetComponent<Image>();
		Image bgm_on = GameObject.Find ("BGM_ON").GetComponent<Image> ();

		//もし、bgmがONだったら
		if (flg) {
			//画像切り替え
			bgm_off.sprite =  Resources.Load<Sprite>( "novel/data/images/image/config/config_off_off");
			bgm_on.sprite =  Resources.Load<Sprite>( "novel/data/images/image/config/config_on");

			//音楽を付ける
			GameDate.BGM_Volume = 1; 
			GameDate.BGM_Flg = true;
			// Outside the Player scene, music goes through AudioManager and resumes the track in
			// GameDate.BGM_Name if one is set; in the Player scene, the AudioSource on the object
			// named New Game Object has its volume set instead.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name != "Player") {
				if (GameDate.BGM_Name != null) {
                    SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM (GameDate.BGM_Name);
				}
			} else {
				GameObject Novel = GameObject.Find ("New Game Object");
				if(Novel!=null){
					AudioSource back =Novel.GetComponent<AudioSource> ();
					back.volume = GameDate.BGM_Volume;
				}
			}

		}else 
		{
			//ON_OFFに
			bgm_off.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_off");
			bgm_on.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_on_off");

			//音楽を消す
			GameDate.BGM_Volume = 0; 
			GameDate.BGM_Flg = false; 
			// Mirrors the on branch: AudioManager stops the track outside Player, while in Player
			// the same AudioSource is muted by setting its volume to 0.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name != "Player") {
                SingletonMonoBehaviour<AudioManager>.Instance.StopBGM ();
			} else {
				GameObject Novel = GameObject.Find ("New Game Object");
				if(Novel!=null){
					AudioSource back =Novel.GetComponent<AudioSource> ();
					back.volume = GameDate.BGM_Volume;

				}
			}
		}
	}

	public void Click_SE(bool flg)
	{
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        // Only GameDate values and button images change here; this method touches no audio source.
        Image se_off = GameObject.Find ("SE_OFF").GetComponent<Image> ();
		Image se_on = GameObject.Find ("SE_ON").GetComponent<Image> ();

		//もし、SEがONだったら
		if (flg) 
		{
			GameDate.SE_Volume =  1; 
			GameDate.SE_Flg = true;
			se_off.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_off_off");
			se_on.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_on");

		}else 
		{
			GameDate.SE_Volume =  0; 
			GameDate.SE_Flg = false; 
			se_off.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_off");
			se_on.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_on_off");
		}
	}

	//変更したらGameDateの文字速度の値が変わる
	public void Click_Speed(int i)
	{
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        Image fast = GameObject.Find ("Fast").GetComponent<Image> ();
		Image normal = GameObject.Find ("Normal").GetComponent<Image> ();
		Image low = GameObject.Find ("Low").GetComponent<Image> ();

		// i is stored first and then branched on: 0 highlights Low and sets Text_Speed_fix to
		// 0.08, 1 highlights Normal with 0.05, and 2 highlights Fast with 0.02. Any other value is
		// still stored but leaves the images and Text_Speed_fix as they were.
		GameDate.Speed_Flg = i;
		if (GameDate.Speed_Flg == 0) {
			GameDate.Speed_Flg =i;
			fast.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_high_off");
			normal.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_normal_off");
			low.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_low");
			//文字　フレーム切り替え
			GameDate.Text_Speed_fix = 0.08f;

		} else if (GameDate.Speed_Flg == 1) {

			GameDate.Speed_Flg =i;
			fast.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_high_off");
			normal.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_normal");
			low.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_low_off");
			//文字　フレーム切り替え
			GameDate.Text_Speed_fix = 0.05f;
		} else if (GameDate.Speed_Flg == 2) {
			GameDate.Speed_Flg =i;
				fast.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_high");
			normal.sprite = Resources.Load<Sprite>(  "novel/data/images/image/config/config_normal_off");
			low.sprite = Resources.Load<Sprite>( "novel/data/images/image/config/config_low_off");
			//文字　フレーム切り替え
			GameDate.Text_Speed_fix = 0.02f;
		}
	}
	//戻るボタンを押したとき、オブジェクトを消す
	public void Click_Back()
	{
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tap");
        // Only hides the panel; the click handlers have already written the settings to GameDate.
        gameObject.SetActive (false);
	}

	public void Play_SE()
	{
	}
}
