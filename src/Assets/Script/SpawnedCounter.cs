using UnityEngine;

public class SpawnedCounter : MonoBehaviour
{
    /// <summary>
    /// Public field; nothing in this class changes it.
    /// </summary>
    public int count;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
