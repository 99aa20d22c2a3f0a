/*
 * Its change method fades back to the Title scene.
 */
using UnityEngine;

public class Log : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
	
	}

	public void change(){
		FadeManager.Instance.LoadLevel ("Title", 0.3f,true);
	
	}
}
