/*
 * Keeps 51 counters, indexed 0 to 50. Whenever the public lastExplosionID sits on a multiple of
 * ten from 10 to 50, Update zeroes one band of counters that lies two bands behind it in a cycle.
 * Other components set the ID and the counters. This class only clears them, and it repeats the
 * clear on every frame the ID stays on that value.
 */
using UnityEngine;

public class ExplosionManager : MonoBehaviour {
    public int[] explosionNumber;
	public int lastExplosionID;
    // Use this for initialization
    void Start () {
        // The size is 51 so that indices 0 through 50 are all usable and the last band can reach
        // index 50.
        explosionNumber = new int[51];

        for (int i = 0; i < explosionNumber.Length; i++)
        {
            explosionNumber[i] = 0;
        }
    }

    // Update is called once per frame
    void Update () {
        // For example, at 30 slots 11 to 20 are cleared while 21 to 30 keep their counts, and at
        // 10 the cycle wraps and slots 41 to 50 are cleared.
        if (lastExplosionID == 10 || lastExplosionID == 20 || lastExplosionID == 30 || lastExplosionID == 40 || lastExplosionID == 50)
        {
            for (int i = 0; i < explosionNumber.Length; i++)
            {
                if (lastExplosionID == 20)
                {
                    if (i <= 10)
                    {
                        explosionNumber[i] = 0;
                    }
                }
                else if (lastExplosionID == 30)
                {
                    if (i > 10 && i <= 20)
                    {
                        explosionNumber[i] = 0;
                    }
                }
                else if (lastExplosionID == 40)
                {
                    if (i > 20 && i <= 30)
                    {
                        explosionNumber[i] = 0;
                    }
                }
                else if (lastExplosionID == 50)
                {
                    if (i > 30 && i <= 40)
                    {
                        explosionNumber[i] = 0;
                    }
                }
                else if (lastExplosionID == 10)
                {
                    if (i > 40 && i <= 50)
                    {
                        explosionNumber[i] = 0;
                    }
                }
            }
        }
    }
}
