// The GameScene: the arena, its managers and the prefabs that the levels make.
namespace Example
{
    public static partial class Scenes
    {
        static void GameScene()
        {
        }
    }
}
