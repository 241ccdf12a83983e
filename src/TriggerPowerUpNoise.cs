/*
 * On Start, finds the object tagged AudioManager and raises its PlayPowerUpSpawnSound flag, so the
 * power-up spawn sound plays once.
 */
using UnityEngine;


public class TriggerPowerUpNoise : MonoBehaviour
{
    GameObject audioManager;

    // Use this for initialization
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<PlayPowerUpSpawnSound>().playSound = true;
    }
}
