// Stand-in for Rewired, the paid input plug-in: the players, the keyboard map of the Rewired Input
// Manager in the game's scenes, the Input Manager's base class, and the control mapper's panel.
using System.Collections.Generic;
using Rewired.Platforms;
using Rewired.Utils.Interfaces;
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        static readonly PlayerHelper playerHelper = new PlayerHelper();

        public static bool isReady { get; internal set; }

        public static PlayerHelper players
        {
            get
            {
                if (!isReady) Debug.LogError("Rewired: ReInput is not ready. There must be a Rewired Input Manager in the scene.");
                return isReady ? playerHelper : null;
            }
        }

        public sealed class PlayerHelper
        {
            readonly Dictionary<int, Player> byId = new Dictionary<int, Player>();

            public Player GetPlayer(int playerId)
            {
                Player player;
                // Any id gets a new player here, which Rewired does not do: there GetPlayer gives
                // null for an id that has no player set up in the Input Manager.
                if (!byId.TryGetValue(playerId, out player))
                {
                    player = new Player();
                    byId[playerId] = player;
                }
                return player;
            }
        }
    }

    public sealed class Player
    {
        // Action name -> (positive key, negative key); buttons have no negative key
        static readonly Dictionary<string, KeyCode[]> keyboardMap = new Dictionary<string, KeyCode[]>
        {
            { "Move Horizontal", new[] { KeyCode.D, KeyCode.A } },
            { "Move Vertical", new[] { KeyCode.W, KeyCode.S } },
            { "Fire Horizontal", new[] { KeyCode.RightArrow, KeyCode.LeftArrow } },
            { "Fire Vertical", new[] { KeyCode.DownArrow, KeyCode.UpArrow } },
            { "Confirm", new[] { KeyCode.Return } },
            { "Cancel", new[] { KeyCode.Escape } },
            { "Pause", new[] { KeyCode.P } },
            { "Slow Time", new[] { KeyCode.LeftShift } },
            { "Explode", new[] { KeyCode.Space } },
        };

        internal Player() { }

        static KeyCode[] Keys(string actionName)
        {
            KeyCode[] keys;
            if (!keyboardMap.TryGetValue(actionName, out keys)) throw new System.ArgumentException("Rewired: no action named " + actionName);
            return keys;
        }

        public float GetAxis(string actionName)
        {
            KeyCode[] keys = Keys(actionName);
            float value = Input.GetKey(keys[0]) ? 1f : 0f;
            if (keys.Length > 1 && Input.GetKey(keys[1])) value -= 1f;
            return value;
        }

        public bool GetButton(string actionName)
        {
            foreach (KeyCode key in Keys(actionName)) if (Input.GetKey(key)) return true;
            return false;
        }

        public bool GetButtonDown(string actionName)
        {
            foreach (KeyCode key in Keys(actionName)) if (Input.GetKeyDown(key)) return true;
            return false;
        }
    }

    public interface IControllerTemplate { }

    public interface IControllerTemplateAxis { }

    // The Rewired Input Manager: on Awake it asks the platform and tools of its subclass, then input is ready
    public abstract class InputManager_Base : MonoBehaviour
    {
        protected EditorPlatform editorPlatform;
        protected Platform platform;
        protected WebplayerPlatform webplayerPlatform;
        protected bool isEditor;

        protected abstract void DetectPlatform();
        protected abstract void CheckRecompile();
        protected abstract IExternalTools GetExternalTools();

        void Awake()
        {
            DetectPlatform();
            CheckRecompile();
            GetExternalTools();
            ReInput.isReady = true;
        }
    }
}

namespace Rewired.Platforms
{
    public enum Platform { Unknown, Windows, OSX, Linux }
    public enum EditorPlatform { None, Windows, OSX, Linux }
    public enum WebplayerPlatform { None, Windows, OSX, Linux }
}

namespace Rewired.Utils.Interfaces
{
    public interface IExternalTools { }
}

namespace Rewired.Utils
{
    public sealed class ExternalTools : Interfaces.IExternalTools { }
}

namespace Rewired.UI.ControlMapper
{
    // The control mapper's window: its children are shown while it is open
    public sealed class ControlMapper : MonoBehaviour
    {
        public bool isOpen { get; private set; }

        public void Open()
        {
            isOpen = true;
            foreach (Transform child in transform) child.gameObject.SetActive(true);
        }

        public void Close(bool save)
        {
            // The save argument is ignored and nothing is saved, whereas Rewired's control mapper
            // saves the player's changed maps when it is true.
            isOpen = false;
            foreach (Transform child in transform) child.gameObject.SetActive(false);
        }
    }
}
