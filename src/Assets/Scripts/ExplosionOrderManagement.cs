using UnityEngine;

/// <summary>
/// Holds only orderInLayer; Start and Update do nothing.
/// </summary>
public class ExplosionOrderManagement : MonoBehaviour {
    public int orderInLayer;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
