using UnityEngine;

public class Load_Rotation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 60 degrees per second regardless of frame rate, so one full turn takes 6 seconds.
		this.gameObject.GetComponent<RectTransform> ().Rotate (0, 0, 60 * Time.deltaTime);
	}
}
