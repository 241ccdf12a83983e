using UnityEngine;
using Steamworks;
/// <summary>
/// Checks whether SteamManager has initialized the Steam API, and takes no action either way.
/// </summary>
public class SteamTest : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (SteamManager.Initialized)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
