/*
 * Destroys its GameObject once no camera renders it any longer.
 */
using UnityEngine;

public class DestroyOnInvisible : MonoBehaviour {

	public DestroyOnInvisible()
	{

	}
	void OnBecameInvisible() {
		Destroy(this.gameObject);
	}
	
}
