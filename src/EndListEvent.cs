/*
 * Unlocks and opens the ending list. On Start it finds the EventManager on the Canvas and hides
 * each Lock object whose GameDate ending flag is set, and Push maps button strings to ending
 * scenes.
 */
using UnityEngine;

public class EndListEvent : MonoBehaviour {

	GameObject canvas;
	EventManager eve;


	void Start ()
	{
		canvas = GameObject.Find ("Canvas");
		eve = canvas.GetComponent<EventManager> ();
		LockRelease ();
	}
	
	void Update ()
	{
	}

	//エンドの解放
	void LockRelease()
	{
		if (GameDate.Ending1) {
			eve.ObjectSetActive ("Lock1", false);
		}
		if (GameDate.Ending2) {
			eve.ObjectSetActive ("Lock2", false);
		}
		if (GameDate.Ending3) {
			eve.ObjectSetActive ("Lock3", false);
		}
		if (GameDate.Ending4) {
			eve.ObjectSetActive ("Lock4", false);
		}
	}

	public void Push(string str)
	{

		// The strings count from zero, so "0" opens END1 and "3" opens END4, each only if that
		// ending is unlocked; "5" returns to Title and any other string does nothing.
		switch (str) {
		case "0":
			if (GameDate.Ending1) {
				GameDate.ChapterChange = "GameEnd_1";
				FadeManager.Instance.LoadLevel ("END1", 0.3f, false);
			}
			break;
		case "1":
			if (GameDate.Ending2) {
				GameDate.ChapterChange = "GameEnd_2";
				FadeManager.Instance.LoadLevel ("END2", 0.3f, false);
			}
			break;
		case "2":
			if (GameDate.Ending3) {
				GameDate.ChapterChange = "GameEnd_3";
				FadeManager.Instance.LoadLevel ("END3", 0.3f, false);
			}
			break;
		case "3":
			if (GameDate.Ending4) {
				GameDate.ChapterChange = "GameEnd_4";
				FadeManager.Instance.LoadLevel ("END4", 0.3f, false);
			}
			break;
		case "5":
			FadeManager.Instance.LoadLevel ("Title", 0.3f, true);
			break;
		}
	}
}
