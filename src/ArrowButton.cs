/*
 * Moves all children of this object sideways by the clicked step, wrapping them like a carousel,
 * after showing the mask.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowButton : MonoBehaviour {
	public GameObject config;
	public GameObject mask;
	List<GameObject> childs = new List<GameObject>();


	// Use this for initialization
	void Start () {
		foreach (Transform child in transform) {
			childs.Add (child.gameObject);
		}
	}

	public void ArrowClick(int value){
		mask.SetActive (true);


		foreach(GameObject child in  childs){
			PositionChange (child, value);
		}
	}

	void PositionChange(GameObject child, int posi_vec){
		Vector3 pos = child.GetComponent<RectTransform> ().localPosition;
		pos.x += posi_vec;

		// Wrap limit: with 4 children and step 100, a child pushed from 200 to 300 exceeds 200 and
		// returns to -100.
		if (Mathf.Abs (pos.x) > Mathf.Abs (posi_vec * (childs.Count - 2))) {
			pos.x = posi_vec * -1;
		}

		child.GetComponent<RectTransform> ().localPosition = pos;
	}
}
