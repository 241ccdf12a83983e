/*
 * Holds a public sort-order value; its Start and Update do nothing.
 */
using UnityEngine;

public class EnemySpawnOrderManagement : MonoBehaviour {

	public int orderInLayer;

	void Start(){}

	void Update(){}
}
