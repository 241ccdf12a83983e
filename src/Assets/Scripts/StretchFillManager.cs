/*
 * Copies CrossData.stretchOn onto the camera's PixelPerfectCamera stretchFill once at scene start,
 * so a later change to the setting has no effect here.
 */
using UnityEngine;
using UnityEngine.U2D;

public class StretchFillManager : MonoBehaviour
{
    public GameObject camera;

    // Start is called before the first frame update
    void Start()
    {
        if(CrossData.stretchOn == true)
        {
            camera.GetComponent<PixelPerfectCamera>().stretchFill = true;
        }
        else if( CrossData.stretchOn == false)
        {
            camera.GetComponent<PixelPerfectCamera>().stretchFill = false;
        }
    }
}
