/*
 * Static fields any script can read or write: volumes, last high score, two toggles, starting
 * level.
 */
using UnityEngine;

public static class CrossData {
    public static float soundVolume;
    public static float musicVolume;

    public static float lastHighScore;

    public static bool fartsOn;
    public static bool stretchOn;

    public static int startingLevel;
}
