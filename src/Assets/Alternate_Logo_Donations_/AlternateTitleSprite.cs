/*
 * Shows one of two logo sprites, picked at random at start, on this object's SpriteRenderer.
 */
using UnityEngine;

public class AlternateTitleSprite : MonoBehaviour
{

    SpriteRenderer sr;
    public Sprite logo1;
    public Sprite logo2;
    int chosenLogo;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();

        // The integer max is exclusive, so this yields 1 or 2.
        chosenLogo = Random.Range(1, 3);

        if (chosenLogo == 1)
        {
            sr.sprite = logo1;
        }
        else
        {
            sr.sprite = logo2;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
