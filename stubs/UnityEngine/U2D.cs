// Stand-in for Unity's 2D Pixel Perfect package: the camera's stretch-fill setting only.
namespace UnityEngine.U2D
{
    public sealed class PixelPerfectCamera : Behaviour
    {
        public bool stretchFill;
    }
}
