/*
 * Drives the title screen's six-item list: Start, Options, How To Play, Credits, Leaderboards and
 * Exit. Each frame it pulses the selected label. Unless CycleLevelSelect on this GameObject has
 * started a game, it then checks whether any of its five panels is open, moves a wrapping index
 * from keyboard or stick, and runs the chosen item on a confirm press. An open panel sets
 * panelActive, which freezes this list and keeps all labels at full colour until every panel is
 * hidden again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;

public class CycleMainMenu : MonoBehaviour
{
    public GameObject optionsPanel;
    public GameObject howToPlayPanel;
    public GameObject creditsPanel;
    public GameObject levelSelectPanel;
    public GameObject leaderboardsPanel;


    public Text startText;
    public Text optionsText;
    public Text howToPlayText;
    public Text creditsText;
    public Text exitText;
	public Text leaderboardsText;

    /// <summary>
    /// Recomputed every frame by CheckForActivePanels before a game starts, so setting it elsewhere
    /// lasts only until the next Update.
    /// </summary>
    public bool panelActive = false;

    private bool gameStarted = false;
	private float lastJoystickMovement = 0;

    private int menuIndex = 1;
    private int minMenuIndex = 1;
    /// <summary>
    /// Order: 1 Start, 2 Options, 3 How To Play, 4 Credits, 5 Leaderboards, 6 Exit.
    /// </summary>
    private int maxMenuIndex = 6;

    public int playerId = 0; // The Rewired player id of this character

    private Player player; // The Rewired Player

    private Color fullColor = new Color32(255, 171, 249, 255);

    private Color tempColor;

    private float alphaChangeSpeed = 2.5f;
    private bool alphaGoingUp = false;

    // Use this for initialization
    void Start()
    {
        ResetTextColor();
        player = ReInput.players.GetPlayer(playerId);
    }

    // Update is called once per frame
    void Update()
    {
        

        // Runs even after a game starts. While a panel is open, CheckForActivePanels resets the
        // colours right after this call, so no label shows as dimmed.
        ChangeTextColour();

        if (!GetComponent<CycleLevelSelect>().gameStarted)
        {
            
            // Must run before the navigation block so panelActive reflects any panel opened or
            // closed since the last frame.
            CheckForActivePanels();

            bool inputUp = Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W);
            bool inputDown = Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S);
            bool joystickUp = false;
            bool joystickDown = false;


            // MOVING THROUGH MENU OPTIONS WITH THE JOYSTICK
            if (player != null)
            {
                // A step fires only on the frame the axis first reaches exactly 1 or -1; a held
                // stick does not repeat.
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
            if (inputDown || inputUp || ((joystickUp || joystickDown) && !panelActive))
            {
                // Arrow keys reach this block even with a panel open, but this check ignores them
                // then.
                if (!panelActive)
                {
                    if (inputDown || joystickDown)
                    {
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

                    // Puts every label and the pulse back to full. The next ChangeTextColour call,
                    // at the start of the following Update, dims the new item.
                    ResetTextColor();
                }
               
            }

            // START GAME WITH EITHER SPACEBAR, ENTER, OR SELECT BUTTON
            if (player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode"))
            {
                // Runs on every confirm press; executeMenuSelection does nothing while a panel is
                // open.
                executeMenuSelection();
            }

        }
    }

    // RESET THE COLOR OF ALL MENU TEXT
    void ResetTextColor()
    {
        startText.GetComponent<Text>().color = fullColor;
        optionsText.GetComponent<Text>().color = fullColor;
        howToPlayText.GetComponent<Text>().color = fullColor;
        creditsText.GetComponent<Text>().color = fullColor;
        exitText.GetComponent<Text>().color = fullColor;
        leaderboardsText.GetComponent<Text>().color = fullColor;

        tempColor = fullColor;
    }

	// TAKES CURRENT MENU INDEX AND CHANGES THE COLOR
	void ChangeTextColour()
	{
        
		// Alpha turns at 0.5 and 1.0, moving 2.5 per second.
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

        // Item 5 lights leaderboardsText and item 6 lights exitText.
        if (menuIndex == 1)
		{
			startText.GetComponent<Text>().color = tempColor;
		}
		else if (menuIndex == 2)
		{
			optionsText.GetComponent<Text>().color = tempColor;
		}
		else if (menuIndex == 3)
		{
			howToPlayText.GetComponent<Text>().color = tempColor;
		}
		else if (menuIndex == 4)
		{
			creditsText.GetComponent<Text>().color = tempColor;
		}
		else if (menuIndex == 5)
		{
			leaderboardsText.GetComponent<Text>().color = tempColor;
		}
		else if (menuIndex == 6)
		{
			exitText.GetComponent<Text>().color = tempColor;
		}
	}

    // WHAT SHOULD HAPPEN WHEN A USER HOVER OVER A MENU OPTION
    void executeMenuSelection()
    {

        if (!panelActive)
        {
            bool inputConfirm = player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode");

            // START GAME
            if (inputConfirm && menuIndex == 1)
            {
                // The index is not reset here, since Start is already item 1. The level-select
                // script handles input from here on.
                levelSelectPanel.SetActive(true);
            }
            // OPTIONS
            else if (inputConfirm && menuIndex == 2)
            {
                optionsPanel.SetActive(true);
                // The other panels return the selection to Start, so closing them lands on the
                // first item.
                menuIndex = 1;
                ChangeTextColour();
            }
            // HOW TO PLAY
            else if (inputConfirm && menuIndex == 3)
            {
                howToPlayPanel.SetActive(true);
                menuIndex = 1;
                ChangeTextColour();
            }
            // CREDITS
            else if (inputConfirm && menuIndex == 4)
            {
                creditsPanel.SetActive(true);
                menuIndex = 1;
                ChangeTextColour();
            }
            // LEADERBOARDS
            else if (inputConfirm && menuIndex == 5)
            {
                leaderboardsPanel.SetActive(true);
                menuIndex = 1;
                ChangeTextColour();
            }
            // EXIT
            else if (inputConfirm && menuIndex == 6)
            {
                // Quits the application; no panel is opened.
                Application.Quit();
            }
        }

        
    }

    /// <summary>
    /// Hides all five panels at once.
    /// </summary>
    void closePanels()
    {
        optionsPanel.SetActive(false);
        howToPlayPanel.SetActive(false);
        creditsPanel.SetActive(false);
        levelSelectPanel.SetActive(false);
        leaderboardsPanel.SetActive(false);
    }

    void CheckForActivePanels()
    {
        // Any one visible panel freezes the list. The else-if is the exact opposite condition, so
        // panelActive is cleared only when all five panels are hidden.
        if (howToPlayPanel.activeSelf || creditsPanel.activeSelf || optionsPanel.activeSelf || levelSelectPanel.activeSelf || leaderboardsPanel.activeSelf)
        {
            ResetTextColor();
            panelActive = true;
        }
        else if (!howToPlayPanel.activeSelf && !creditsPanel.activeSelf && !optionsPanel.activeSelf && !levelSelectPanel.activeSelf && !leaderboardsPanel.activeSelf)
        {
            panelActive = false;
        }
    }

    
}
