using UnityEngine;

public class WarpInEnemy : MonoBehaviour {

    public GameObject enemyToLoad;
}
