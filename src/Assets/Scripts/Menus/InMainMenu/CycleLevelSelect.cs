/*
 * Runs the level-select panel's menu of starting levels 1, 10, 20, 30 and 40 while the panel is
 * active and no game has started. Start reads the saved highest level and caps how many entries
 * can be reached. Navigation uses the same keyboard input, edge-detected stick input and alpha
 * pulse as the other menu scripts. A confirm press stores the chosen start level in CrossData,
 * sets gameStarted and loads GameScene. gameStarted is public, and the main and leaderboard menus
 * read it to stop their own input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;

public class CycleLevelSelect : MonoBehaviour
{

    /// <summary>
    /// Stays 0 until the first confirm-type press while the panel is open. That press only sets it
    /// to 1 and selects nothing; later presses start a level. Cancel sets it back to 0, so each
    /// reopening absorbs one press again.
    /// </summary>
    private int pressedConfirmCount;

    public Text levelOneText;
    public Text levelTenText;
    public Text levelTwentyText;
    public Text levelThirtyText;
	public Text levelFourtyText;

    public GameObject levelSelectPanel;

    /// <summary>
    /// Once set, it stays true for this component. Update then ignores input, and the other menus
    /// check it too.
    /// </summary>
    public bool gameStarted;
    private float lastJoystickMovement = 0;

    private int menuIndex = 1;
    private int minMenuIndex = 1;
    /// <summary>
    /// Replaced in Start from the saved highest level, so 5 is the cap only before Start runs.
    /// </summary>
    private int maxMenuIndex = 5;

    private int highestRichedLevel;

    public int playerId = 0; // The Rewired player id of this character

    private Player player; // The Rewired Player

    private Color fullColor = new Color32(224, 109, 216, 255);

    private Color tempColor;

    private float alphaChangeSpeed = 2.5f;
    private bool alphaGoingUp = false;

    // Use this for initialization
    void Start()
    {
        ResetTextColor();
        // PlayerPrefs returns 1 when the key is missing, which limits the menu to level 1.
        highestRichedLevel = PlayerPrefs.GetInt("Highest Level", 1);
        player = ReInput.players.GetPlayer(playerId);

		menuIndex = 1;

		// Each band of ten unlocks one more start point. A saved 25 gives maxMenuIndex 3 (levels
		// 1, 10, 20), a saved 10 gives 2, and 40 or more gives all 5. Values below 1 fall into the
		// first band.
		if (highestRichedLevel <= 9)
		{
			maxMenuIndex = 1;
		}
		else if (highestRichedLevel <= 19)
		{
			maxMenuIndex = 2;
		}
		else if (highestRichedLevel <= 29)
		{
			maxMenuIndex = 3;
		}
		else if (highestRichedLevel <= 39)
		{
			maxMenuIndex = 4;
		}
		else if (highestRichedLevel >= 40)
		{
			maxMenuIndex = 5;
		}
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only while the panel is shown; the gameStarted check stops input once a level has
        // begun loading.
        if (!gameStarted && levelSelectPanel.activeSelf)
        {
            ChangeTextColour();

            bool inputUp = Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W);
            bool inputDown = Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S);
            bool joystickUp = false;
            bool joystickDown = false;


            // MOVING THROUGH MENU OPTIONS WITH THE JOYSTICK
            if (player != null)
            {
                // A step fires only on the frame the axis first reads exactly 1 or -1 after
                // reading something else.
                if (player.GetAxis("Move Vertical") == 1 && lastJoystickMovement != 1)
                {
                    joystickUp = true;
                }
                else if (player.GetAxis("Move Vertical") != 1)
                {
                    joystickUp = false;
                }

                if (player.GetAxis("Move Vertical") == -1 && lastJoystickMovement != -1)
                {
                    joystickDown = true;
                }
                else if (player.GetAxis("Move Vertical") != -1)
                {
                    joystickDown = false;
                }

                lastJoystickMovement = player.GetAxis("Move Vertical");
            }

            // MOVING THROUGH MENU OPTIONS
            if (inputDown || inputUp || joystickUp || joystickDown)
            {
                ResetTextColor();

                if (inputDown || joystickDown)
                {
                    // With maxMenuIndex 1, both directions wrap straight back to 1, so the
                    // selection cannot move.
                    if (menuIndex < maxMenuIndex)
                    {
                        menuIndex++;
                    }
                    else if (menuIndex >= maxMenuIndex)
                    {
                        menuIndex = minMenuIndex;
                    }
                }
                else if (inputUp || joystickUp)
                {
                    if (menuIndex > minMenuIndex)
                    {
                        menuIndex--;
                    }
                    else if (menuIndex <= minMenuIndex)
                    {
                        menuIndex = maxMenuIndex;
                    }
                }

                // Dims the newly selected entry immediately after the reset above.
                ChangeTextColour();

            }

            // START GAME WITH EITHER SPACEBAR, ENTER, OR SELECT BUTTON
            if (player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode"))
            {
                if (pressedConfirmCount == 0)
                {
                    pressedConfirmCount = 1;
                }
                else
                {
                    // executeMenuSelection re-reads the same buttons within this frame.
                    executeMenuSelection();
                }
            }

            if (player.GetButtonDown("Cancel"))
            {
                // Closing resets the selection, the confirm counter and the label colours.
                menuIndex = 1;
                pressedConfirmCount = 0;
                levelSelectPanel.SetActive(false);
                ResetTextColor();
            }

        }
    }

    // RESET THE COLOR OF ALL MENU TEXT
    void ResetTextColor()
    {
        levelOneText.GetComponent<Text>().color = fullColor;
        levelTenText.GetComponent<Text>().color = fullColor;
        levelTwentyText.GetComponent<Text>().color = fullColor;
		levelThirtyText.GetComponent<Text>().color = fullColor;
		levelFourtyText.GetComponent<Text>().color = fullColor;


        tempColor = fullColor;
    }

    // TAKES CURRENT MENU INDEX AND CHANGES THE COLOR
    void ChangeTextColour()
    {

        // Same pulse as in the other menus: alpha turns at 0.5 and 1.0 and moves at 2.5 per
        // second.
        if (tempColor.a <= 0.5f)
        {
            alphaGoingUp = true;
        }
        else if (tempColor.a >= 1.0f)
        {
            alphaGoingUp = false;
        }

        if (alphaGoingUp)
        {
            tempColor.a += alphaChangeSpeed * Time.deltaTime;
        }
        else
        {
            tempColor.a -= alphaChangeSpeed * Time.deltaTime;
        }

        // Indexes map to levels 1, 10, 20, 30 and 40 in order; executeMenuSelection uses the same
        // mapping.
        if (menuIndex == 1)
        {
            levelOneText.GetComponent<Text>().color = tempColor;
        }
        else if (menuIndex == 2)
        {
            levelTenText.GetComponent<Text>().color = tempColor;
        }
        else if (menuIndex == 3)
        {
            levelTwentyText.GetComponent<Text>().color = tempColor;
        }
		else if (menuIndex == 4)
		{
			levelThirtyText.GetComponent<Text>().color = tempColor;
		}
		else if (menuIndex == 5)
		{
			levelFourtyText.GetComponent<Text>().color = tempColor;
		}
    }

    // WHAT SHOULD HAPPEN WHEN A USER HOVER OVER A MENU OPTION
    void executeMenuSelection()
    {
        // Checked again here, so the method does nothing if called without a confirm press this
        // frame.
        bool inputConfirm = player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode");

        // START LEVEL 1
        if (inputConfirm && menuIndex == 1)
        {
            ChangeTextColour();

            // Set before the scene load so this script and the other menu scripts stop handling
            // input for the rest of this scene.
            gameStarted = true;
            // The chosen level crosses the scene change through CrossData. GameScene must be in
            // the build settings for LoadScene by name to find it.
            CrossData.startingLevel = 1;
            SceneManager.LoadScene("GameScene");
        }
        // START LEVEL 10
        else if (inputConfirm && menuIndex == 2)
        {
            ChangeTextColour();

            gameStarted = true;
            CrossData.startingLevel = 10;
            SceneManager.LoadScene("GameScene");
        }
        // START LEVEL 20
        else if (inputConfirm && menuIndex == 3)
        {
            ChangeTextColour();

            gameStarted = true;
            CrossData.startingLevel = 20;
            SceneManager.LoadScene("GameScene");
        }
        // START LEVEL 30
        else if (inputConfirm && menuIndex == 4)
        {
            ChangeTextColour();

            gameStarted = true;
            CrossData.startingLevel = 30;
            SceneManager.LoadScene("GameScene");
        }
		// START LEVEL 40
		else if (inputConfirm && menuIndex == 5)
		{
            ChangeTextColour();

            // Index 5 can be reached only when the saved highest level is 40 or more.
            gameStarted = true;
            CrossData.startingLevel = 40;
            SceneManager.LoadScene("GameScene");
		}
    }
}
