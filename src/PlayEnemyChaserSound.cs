using Rewired;
using UnityEngine;

/// <summary>
/// Holds no fields, and Start and Update run no code.
/// </summary>
public class PlayEnemyChaserSound : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
