// The game's scenes and prefabs, built in code as the Unity editor would have saved them.
using Rewired;
using Steamworks;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Program.Run loads this scene right after Boot, so it must be a name that Register passes
        /// to Engine.AddScene.
        /// </summary>
        public const string First = "MainMenu";

        /// <summary>
        /// Boot calls this after Engine.Reset, so each fresh engine gets both scenes registered
        /// again.
        /// </summary>
        public static void Register()
        {
            Engine.AddScene("MainMenu", MainMenu);
            Engine.AddScene("GameScene", GameScene);
        }

        // Scene objects

        static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", bool active = true)
        {
            GameObject go = new GameObject(name);
            go.tag = tag;
            if (parent != null) go.transform.SetParent(parent);
            // Activation is set last, so an object asked for as inactive already has its tag and
            // parent when it is switched off.
            go.SetActive(active);
            return go;
        }

        static Text Label(string name, Transform parent, string text)
        {
            Text label = Obj(name, parent).AddComponent<Text>();
            label.text = text;
            return label;
        }

        static GameObject Camera(string name)
        {
            GameObject camera = Obj(name, null, "MainCamera");
            // With no rotation the camera looks along +z, so from z -10 it sees objects placed at
            // z 0.
            camera.transform.position = new Vector3(0f, 0f, -10f);
            camera.AddComponent<Camera>();
            camera.AddComponent<PixelPerfectCamera>();
            return camera;
        }

        // The Rewired Input Manager and Steam, in every scene that reads input
        static void Services()
        {
            // Scene scripts such as PauseGame ask Rewired for their player in Start, so a scene
            // that reads input needs this object as well.
            Obj("Rewired Input Manager").AddComponent<InputManager>();
            Obj("SteamManager").AddComponent<SteamManager>();
        }

        static AudioSource Sound(GameObject go, string clip, bool loop = false)
        {
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = new AudioClip(clip);
            source.loop = loop;
            return source;
        }
    }
}
