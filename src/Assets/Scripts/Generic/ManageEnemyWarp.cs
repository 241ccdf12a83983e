using UnityEngine;

public class ManageEnemyWarp : MonoBehaviour {

    public GameObject lastWarpPoint;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
