using UnityEngine;

public class ExpandPlayerExplosion : MonoBehaviour {

    public float maxSize;
}
