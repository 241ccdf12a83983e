using UnityEngine;
using UnityEngine.UI;
public class BombManager : MonoBehaviour {

	public int bombCount;
	public Text text;
	// Use this for initialization
	void Start () 
	{
		// This overwrites any inspector value: every start begins with 10.
		bombCount = 10;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// The label is rebuilt every frame, so changes to bombCount show up without notification.
		text.GetComponent<Text>().text = "FARTS: " + bombCount;
	}
}
