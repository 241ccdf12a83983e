using UnityEngine;

/// <summary>
/// Copies SpawnEnemy.levelNumber every frame, so SpawnEnemy must be on the same object.
/// </summary>
public class LevelManager : MonoBehaviour {

    public int levelNumber;
	// Use this for initialization
	void Start () {
        levelNumber = GetComponent<SpawnEnemy>().levelNumber;
	}

    // Update is called once per frame
    void Update()
    {
        levelNumber = GetComponent<SpawnEnemy>().levelNumber;
    }
}
