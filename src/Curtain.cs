/*
 * Removes its own GameObject from the scene when DeleteCurtain is called.
 */
using UnityEngine;

public class Curtain : MonoBehaviour {

	public void DeleteCurtain(){
		GameObject.Destroy (this.gameObject);
	}
}
