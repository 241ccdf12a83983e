/*
 * Specialises Rewired's input manager base so that platform detection always reports Windows
 * outside the editor. It also hands the base a new ExternalTools object whenever one is requested.
 */
using UnityEngine;

namespace Rewired {
    using System.ComponentModel;
    using Rewired.Platforms;
    using Rewired.Utils;
    using Rewired.Utils.Interfaces;

	/// <summary>
	/// Hides this type from code-completion listings.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class InputManager : InputManager_Base {
        public InputManager() { }

        protected override void DetectPlatform() {
            // Every platform field is reset first, so nothing from an earlier detection survives.
            editorPlatform = EditorPlatform.None;
            platform = Rewired.Platforms.Platform.Unknown;
            webplayerPlatform = WebplayerPlatform.None;
            isEditor = false;

            string currentDeviceName = UnityEngine.SystemInfo.deviceName;
            if(currentDeviceName == null) currentDeviceName = string.Empty;
            string currentDeviceModel = UnityEngine.SystemInfo.deviceModel;
            if(currentDeviceModel == null) currentDeviceModel = string.Empty;
            platform = Rewired.Platforms.Platform.Windows;
        }

        protected override void CheckRecompile() {
        }

        protected override IExternalTools GetExternalTools() {
            return new ExternalTools();
        }

        /// <summary>
        /// True when the pattern matches the device name or the model, ignoring case; Regex.IsMatch
        /// throws if either string is null.
        /// </summary>
        private bool CheckDeviceName(string searchPattern, string deviceName, string deviceModel) {
            return System.Text.RegularExpressions.Regex.IsMatch(deviceName, searchPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase) || System.Text.RegularExpressions.Regex.IsMatch(deviceModel, searchPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
