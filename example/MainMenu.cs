// The MainMenu scene: the title, the six entries and their panels.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static void MainMenu()
        {
            Camera("Main Camera");
            Services();

            GameObject canvas = Obj("Canvas");
            GameObject menu = Obj("MenuManager");
            menu.AddComponent<HighScoreManager>().highscoreLabel = Label("HighScoreLabel", canvas.transform, "HIGH SCORE:");
        }
    }
}
