// The MainMenu scene: the title, the six entries and their panels.
using Rewired.UI.ControlMapper;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The panels are created inactive before the menu components that hold them, and their
        /// labels are created as children, so the labels stay hidden while their panel is inactive.
        /// OptionsPanel runs last because it needs the AudioSource already on the music object.
        /// </summary>
        static void MainMenu()
        {
            Camera("Main Camera");
            Services();
            Obj("ControlManager").AddComponent<ControlManager>();
            GameObject steamTest = Obj("SteamTest");
            steamTest.AddComponent<SteamTest>();
            steamTest.AddComponent<test>();

            GameObject title = Obj("Title");
            title.transform.position = new Vector3(0f, 3f, 0f);
            // The renderer starts without a sprite; both logos go to AlternateTitleSprite instead.
            title.AddComponent<SpriteRenderer>();
            AlternateTitleSprite logo = title.AddComponent<AlternateTitleSprite>();
            logo.logo1 = new Sprite("TitleLogo");
            logo.logo2 = new Sprite("AlternateTitleLogo");

            // Built as a prefab, in the same way as those in GamePrefabs, and handed to
            // MenuExplosions rather than placed in the scene.
            GameObject explosion = Engine.Prefab("MenuExplosion");
            explosion.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
            explosion.AddComponent<SpriteRenderer>().sprite = new Sprite("MenuExplosion");
            explosion.AddComponent<ExpandMenuExplosion>();
            Obj("MenuExplosions").AddComponent<MenuExplosions>().explosion = explosion;

            GameObject canvas = Obj("Canvas");
            // The seven labels sit directly on the canvas; all but the high-score label go to
            // CycleMainMenu, and that one goes to HighScoreManager.
            Text start = Label("StartText", canvas.transform, "START");
            Text options = Label("OptionsText", canvas.transform, "OPTIONS");
            Text howToPlay = Label("HowToPlayText", canvas.transform, "HOW TO PLAY");
            Text credits = Label("CreditsText", canvas.transform, "CREDITS");
            Text leaderboards = Label("LeaderboardsText", canvas.transform, "LEADERBOARDS");
            Text exit = Label("ExitText", canvas.transform, "EXIT");
            Text highScore = Label("HighScoreLabel", canvas.transform, "HIGH SCORE:");

            // An inactive parent hides all its children, so every label created under these panels
            // below starts hidden too.
            GameObject levelSelect = Obj("LevelSelectPanel", canvas.transform, active: false);
            GameObject optionsPanel = Obj("Options", canvas.transform, active: false);
            GameObject howToPlayPanel = Obj("HowToPlayPanel", canvas.transform, active: false);
            GameObject creditsPanel = Obj("CreditsPanel", canvas.transform, active: false);
            GameObject leaderboardsPanel = Obj("LeaderboardsPanel", canvas.transform, active: false);

            // The menu music, and the volume of its track as the options set it
            GameObject music = Obj("MenuMusic");
            // The Sound call adds the AudioSource that OptionsPanel later fetches from this object
            // with GetComponent.
            AudioSource track = Sound(music, "TrackOne", true);
            track.playOnAwake = true;

            GameObject menu = Obj("MenuManager");
            CycleMainMenu mainMenu = menu.AddComponent<CycleMainMenu>();
            mainMenu.optionsPanel = optionsPanel;
            mainMenu.howToPlayPanel = howToPlayPanel;
            mainMenu.creditsPanel = creditsPanel;
            mainMenu.levelSelectPanel = levelSelect;
            mainMenu.leaderboardsPanel = leaderboardsPanel;
            mainMenu.startText = start;
            mainMenu.optionsText = options;
            mainMenu.howToPlayText = howToPlay;
            mainMenu.creditsText = credits;
            mainMenu.exitText = exit;
            mainMenu.leaderboardsText = leaderboards;

            CycleLevelSelect levels = menu.AddComponent<CycleLevelSelect>();
            // CycleMainMenu also holds this same panel, so two components share it.
            levels.levelSelectPanel = levelSelect;
            levels.levelOneText = Label("LevelOneText", levelSelect.transform, "LEVEL 1");
            levels.levelTenText = Label("LevelTenText", levelSelect.transform, "LEVEL 10");
            levels.levelTwentyText = Label("LevelTwentyText", levelSelect.transform, "LEVEL 20");
            levels.levelThirtyText = Label("LevelThirtyText", levelSelect.transform, "LEVEL 30");
            levels.levelFourtyText = Label("LevelFourtyText", levelSelect.transform, "LEVEL 40");

            CycleHowToPlay pages = menu.AddComponent<CycleHowToPlay>();
            pages.howToPlayPanel = howToPlayPanel;
            pages.titleText = Label("HowToPlayTitle", howToPlayPanel.transform, "");
            pages.mainText = Label("HowToPlayMain", howToPlayPanel.transform, "");

            CycleCredits creditPages = menu.AddComponent<CycleCredits>();
            creditPages.creditsPanel = creditsPanel;
            creditPages.titleText = Label("CreditsTitle", creditsPanel.transform, "");
            creditPages.mainText = Label("CreditsMain", creditsPanel.transform, "");

            CycleLeaderboardMenu board = menu.AddComponent<CycleLeaderboardMenu>();
            board.leaderboardsPanel = leaderboardsPanel;
            board.globalText = Label("GlobalText", leaderboardsPanel.transform, "GLOBAL");
            board.friendsText = Label("FriendsText", leaderboardsPanel.transform, "FRIENDS");
            board.youText = Label("YouText", leaderboardsPanel.transform, "YOU");
            board.closeText = Label("CloseText", leaderboardsPanel.transform, "CLOSE");
            // board.scoreTable is set here before the next line reads it, so both components get
            // the same GameObject.
            board.scoreTable = Label("ScoreTable", leaderboardsPanel.transform, "").gameObject;
            leaderboardsPanel.AddComponent<FetchLeaderboardEntries>().scoreTable = board.scoreTable;

            menu.AddComponent<HighScoreManager>().highscoreLabel = highScore;
            menu.AddComponent<OptionsPanelManagement>().optionsPanel = optionsPanel;
            // The music object is passed in so the volume and close components can sit beside its
            // AudioSource.
            OptionsPanel(menu, optionsPanel, music);
        }

        // Volumes, fart sounds, stretch fill, key assignment and the control mapper
        static void OptionsPanel(GameObject menu, GameObject panel, GameObject music)
        {
            VolumeManager volumes = menu.AddComponent<VolumeManager>();
            volumes.soundVolSlider = Obj("SoundSlider", panel.transform);
            volumes.musicVolSlider = Obj("MusicSlider", panel.transform);
            // GetComponent finds the single source that MainMenu added through Sound; calling this
            // before that source exists would leave music null.
            AdjustMusicVolume musicVolume = music.AddComponent<AdjustMusicVolume>();
            musicVolume.music = music.GetComponent<AudioSource>();
            ButtonFuctions closer = music.AddComponent<ButtonFuctions>();
            closer.optionsPanel = panel;
            // The lambdas discard the slider value; each handler is called with no arguments.
            volumes.soundVolSlider.AddComponent<Slider>().onValueChanged.AddListener(value => volumes.adjustSoundVolume());
            Slider musicSlider = volumes.musicVolSlider.AddComponent<Slider>();
            musicSlider.onValueChanged.AddListener(value => volumes.adjustMusicVolume());
            // One music slider drives two handlers: VolumeManager's music volume and the menu
            // track's own volume.
            musicSlider.onValueChanged.AddListener(value => musicVolume.adjustMenuMusic());

            menu.AddComponent<ToggleFartSounds>().fartsToggle = Obj("FartsToggle", panel.transform).AddComponent<Toggle>();
            menu.AddComponent<ToggleStretchFill>().stretchToggle = Obj("StretchToggle", panel.transform).AddComponent<Toggle>();

            AssignControls assign = panel.AddComponent<AssignControls>();
            GameObject keys = Obj("OptionsPanel", panel.transform);
            // Twelve actions: four movement directions and eight shooting directions.
            string[] actions = { "MoveUp", "MoveRight", "MoveDown", "MoveLeft", "ShootUp", "ShootUpRight", "ShootRight", "ShootDownRight", "ShootDown", "ShootDownLeft", "ShootLeft", "ShootUpLeft" };
            foreach (string action in actions)
            {
                GameObject button = Obj(action + "Button", keys.transform);
                Text key = Label(action + "Key", button.transform, "");
                // Lowers only the first character, so ShootUpRight becomes shootUpRight.
                string keyName = char.ToLowerInvariant(action[0]) + action.Substring(1);
                Button.ButtonClickedEvent onClick = button.AddComponent<Button>().onClick;
                // key and keyName are declared inside the loop body, so each button's lambdas
                // capture that iteration's label and name rather than the last ones.
                onClick.AddListener(() => assign.SendText(key));
                onClick.AddListener(() => assign.StartAssignment(keyName));
            }

            // The mapper is created at the scene root, outside the options panel, so it does not
            // inherit the panel's inactive state.
            GameObject mapper = Obj("ControlMapper");
            GameObject window = Obj("ControlMapperWindow", mapper.transform);
            OpenControlOptions controls = menu.AddComponent<OpenControlOptions>();
            controls.controlsPanel = mapper.AddComponent<ControlMapper>();
            Obj("ControlsButton", panel.transform).AddComponent<Button>().onClick.AddListener(controls.activateControlOptions);
            Obj("ControlMapperCloseButton", window.transform).AddComponent<Button>().onClick.AddListener(controls.deactivateControlOptions);
            // closer lives on the music object, but its optionsPanel field points at this panel,
            // which is the one it closes.
            Obj("CloseOptionsButton", panel.transform).AddComponent<Button>().onClick.AddListener(closer.CloseOptionsPanel);
        }
    }
}
