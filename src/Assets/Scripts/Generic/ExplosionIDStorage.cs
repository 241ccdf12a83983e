/*
 * Holds the chain number an explosion carries, which each later hit copies onward.
 */
using UnityEngine;

public class ExplosionIDStorage : MonoBehaviour {
    public int explosionID;
}
