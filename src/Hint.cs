/*
 * Shows a hint page with a banner ad. Enabling it shows and resumes the NendManager banner, Update
 * writes text[HintFlg] into Text1 each frame, and Back hides the banner and closes the page.
 */
using UnityEngine;
using UnityEngine.UI;
using NendUnityPlugin.AD;
public class Hint : MonoBehaviour {
	[Multiline]
	public string[] text;

	EventManager eve;

	GameObject canvas;
	
	private NendAdBanner nendscript;

	void Start () {
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
	}

	void OnEnable () {
		GameObject nendObj = GameObject.Find("NendManager");
		nendscript = nendObj.GetComponent<NendAdBanner>();
		nendscript.Show();
		nendscript.Resume();
	}
	

	void Update () {
	
		setText ();

	}

	void setText(){
		GameObject obj1 = common.Unit.FindGameObject (canvas.transform, "Text1");
		obj1.GetComponent<Text>().text =text [GameDate.HintFlg];

	}
	
	public void Back(){
		nendscript.Hide();
		nendscript.Pause();
		gameObject.SetActive (false);		
	}
}
