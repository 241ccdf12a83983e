using UnityEngine;

/// <summary>
/// Holds an orderInLayer value for enemies; Start and Update do nothing.
/// </summary>
public class EnemyOrderManagement : MonoBehaviour {

	public int orderInLayer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
