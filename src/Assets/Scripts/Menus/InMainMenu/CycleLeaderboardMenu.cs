/*
 * Runs the leaderboard panel's four-item menu (Global, Friends, You, Close) while the panel object
 * is active and the CycleLevelSelect on this same GameObject has not started a game. Keyboard keys
 * or an edge-detected stick move a wrapping selection index. Each move pulses the selected label's
 * alpha and calls executeMenuSelection, which asks the EasySteamLeaderboards singleton for the
 * HIGH_SCORES board. The results arrive in callbacks that write lines into the scoreTable Text,
 * and each callback drops its result if the index has moved on. Cancel, or confirming Close,
 * resets the index and hides the panel.
 */
using UnityEngine;
using EasySteamLeaderboard;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;
using Rewired.UI.ControlMapper;

public class CycleLeaderboardMenu : MonoBehaviour
{

    public GameObject leaderboardsPanel;

    public Text globalText;
    public Text friendsText;
    public Text youText;
    public Text closeText;

    /// <summary>
    /// Public, so it can be set from outside; while it is true, navigation and executeMenuSelection
    /// do nothing.
    /// </summary>
    public bool panelActive = false;

    private bool gameStarted = false;
	/// <summary>
	/// Axis value from the previous frame. A stick move counts only on the frame the axis first
	/// reads exactly 1 or -1, so holding the stick steps the selection once.
	/// </summary>
	private float lastJoystickMovement = 0;
    /// <summary>
    /// Filled by parsing the player's own entry in the You fetch; it becomes 0 when the score text
    /// does not parse.
    /// </summary>
    private int currentUserScore;
	/// <summary>
	/// Rebuilt from null in each successful callback. C# string concatenation treats the null as
	/// empty, so the first appended line starts the string.
	/// </summary>
	private string currentScoresString;
    public GameObject scoreTable;

    /// <summary>
    /// Selected item: 1 Global, 2 Friends, 3 You, 4 Close, the same mapping ChangeTextColour and
    /// executeMenuSelection use.
    /// </summary>
    private int menuIndex = 1;
    private int minMenuIndex = 1;
    private int maxMenuIndex = 4;

    public int playerId = 0; // The Rewired player id of this character

    private Player player; // The Rewired Player

    /// <summary>
    /// Resting label colour; Color32 alpha 255 becomes 1.0, which is where the pulse in
    /// ChangeTextColour starts.
    /// </summary>
    private Color fullColor = new Color32(231, 164, 223, 255);

    /// <summary>
    /// Working copy whose alpha pulses; ResetTextColor sets it back to full.
    /// </summary>
    private Color tempColor;

    /// <summary>
    /// Alpha units per second, so moving between 0.5 and 1.0 takes about 0.2 s each way.
    /// </summary>
    private float alphaChangeSpeed = 2.5f;
    private bool alphaGoingUp = false;

    // Use this for initialization
    void Start()
    {
        ResetTextColor();
        player = ReInput.players.GetPlayer(playerId);

        // No fetch is made here; the waiting text stays until the player navigates or presses a
        // confirm button.
        scoreTable.GetComponent<Text>().text = "Please wait...";
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the level-select component on this same GameObject. Once that component has
        // started a game, this menu stops handling input, and nothing runs while the panel is
        // hidden.
        if (!GetComponent<CycleLevelSelect>().gameStarted && leaderboardsPanel.activeSelf)
        {

            // Advances the pulse once per frame. Frames that move the selection call it again, so
            // the pulse steps further on those frames.
            ChangeTextColour();

            bool inputUp = Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W);
            bool inputDown = Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S);
            bool joystickUp = false;
            bool joystickDown = false;


            // MOVING THROUGH MENU OPTIONS WITH THE JOYSTICK
            if (player != null)
            {
                // Example: axis 0 last frame and 1 now sets joystickUp. With 1 held on the next
                // frame, lastJoystickMovement is 1 and nothing fires. A partial tilt such as 0.7
                // never counts.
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

                // Stored after both checks so the comparisons above use the previous frame's
                // value.
                lastJoystickMovement = player.GetAxis("Move Vertical");
            }


            // MOVING THROUGH MENU OPTIONS
            if (inputDown || inputUp || ((joystickUp || joystickDown) && !panelActive))
            {
                
                // Clears the old item's pulse before the index changes, so only the new item is
                // dimmed.
                ResetTextColor();

                if (!panelActive)
                {
                    if (inputDown || joystickDown)
                    {
                        // Wrap example: Down from 4 (Close) goes to 1 (Global), and Up from 1 goes
                        // to 4.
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

                    // Close has no scores, so the table is emptied. The other items show the
                    // waiting text until their callback replaces it.
                    if (menuIndex == maxMenuIndex)
                    {
                        scoreTable.GetComponent<Text>().text = string.Empty;
                    }
                    else
                    {
                        scoreTable.GetComponent<Text>().text = "Please wait...";
                    }

                    // Moving onto Global, Friends or You starts a fetch straight away. Moving onto
                    // Close does nothing more, because closing also needs a confirm-type press in
                    // this frame.
                    executeMenuSelection();
                    ChangeTextColour();
                }
            }


            // START GAME WITH EITHER SPACEBAR, ENTER, OR SELECT BUTTON
            if (player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode"))
            {
                // Confirming on items 1 to 3 fetches again; on item 4 it closes the panel.
                executeMenuSelection();
            }

            if (player.GetButtonDown("Cancel"))
            {
                // Returns to Global and the waiting text, so the next opening starts from a known
                // state.
                menuIndex = 1;
                scoreTable.GetComponent<Text>().text = "Please wait...";
                leaderboardsPanel.SetActive(false);
            }

        }
    }

    // RESET THE COLOR OF ALL MENU TEXT
    void ResetTextColor()
    {
        // Every label returns to full colour; ChangeTextColour then dims only the selected one.
        globalText.GetComponent<Text>().color = fullColor;
        friendsText.GetComponent<Text>().color = fullColor;
        youText.GetComponent<Text>().color = fullColor;
        closeText.GetComponent<Text>().color = fullColor;

        tempColor = fullColor;
    }

    // TAKES CURRENT MENU INDEX AND CHANGES THE COLOR
    void ChangeTextColour()
    {

        // Ping-pong: the direction flips at 0.5 and at 1.0. The checks run before the step, so
        // alpha can end slightly past either limit. For example, from 0.98 going up by 0.042 it
        // reaches 1.022, then turns down on the next call.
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

        // Only the selected label gets the pulsing colour; an index outside 1 to 4 changes
        // nothing.
        if (menuIndex == 1)
        {
            globalText.GetComponent<Text>().color = tempColor;
        }
        else if (menuIndex == 2)
        {
            friendsText.GetComponent<Text>().color = tempColor;
        }
        else if (menuIndex == 3)
        {
            youText.GetComponent<Text>().color = tempColor;
        }
        else if (menuIndex == 4)
        {
            closeText.GetComponent<Text>().color = tempColor;
        }
    }

    // WHAT SHOULD HAPPEN WHEN A USER HOVER OVER A MENU OPTION
    void executeMenuSelection()
    {

        if (!panelActive)
        {
            // True only when a confirm-type button went down this frame. It gates the Close item
            // alone.
            bool closePanelConditions = (player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode")) && !panelActive;

            // GLOBAL LEADERBOARD
            if (menuIndex == 1)
            {
                ChangeTextColour();

                // The request is asynchronous: this method returns before the callback runs, and
                // the callback may run after the selection has changed.
                RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.GetLeaderboard("HIGH_SCORES", (ESL_Leaderboard result) =>
                {
                    if (menuIndex != 1) return; // a later selection shows its own scores
                    if (result.resultCode == ESL_ResultCode.Success)
                    {
                        scoreTable.GetComponent<Text>().text = "Please wait...";
                        currentScoresString = null;
                        for (int i = 0; i < result.GlobalEntries.Count; i++)
                        {
                            // Line format: the third global entry becomes "Entry 3 : name - score"
                            // followed by a newline.
                            currentScoresString = currentScoresString + "Entry " + (i + 1) + " : " + result.GlobalEntries[i].PlayerName + " - " + result.GlobalEntries[i].Score + "\n";

                        }
                        scoreTable.GetComponent<Text>().text = currentScoresString;
                    }
                    else
                    {
                        // On failure, the table shows the result code and the same code is logged.
                        scoreTable.GetComponent<Text>().text = "Failed to fetch scores. Error code: " + result.resultCode;
                        Debug.Log("Failed fetching: " + result.resultCode);
                    }
                }, 1, 100);
                ChangeTextColour();
            }
            // FRIENDS LEADERBOARD
            else if (menuIndex == 2)
            {
                ChangeTextColour();

                // Same board as the global view; this callback reads FriendsEntries instead of
                // GlobalEntries.
                RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.GetLeaderboard("HIGH_SCORES", (ESL_Leaderboard result) =>
                {
                    if (menuIndex != 2) return; // a later selection shows its own scores
                    if (result.resultCode == ESL_ResultCode.Success)
                    {
                        scoreTable.GetComponent<Text>().text = "Please wait...";
                        currentScoresString = null;
                        for (int i = 0; i < result.FriendsEntries.Count; i++)
                        {
                            currentScoresString = currentScoresString + "Entry " + (i + 1) + " : " + result.FriendsEntries[i].PlayerName + " - " + result.FriendsEntries[i].Score + "\n";

                        }
                        scoreTable.GetComponent<Text>().text = currentScoresString;
                    }
                    else
                    {
                        scoreTable.GetComponent<Text>().text = "Failed to fetch scores. Error code: " + result.resultCode;
                        Debug.Log("Failed fetching: " + result.resultCode);
                    }
                }, 1, 100);
                ChangeTextColour();
            }
            // GET THIS PLAYER
            else if (menuIndex == 3)
            {
                ChangeTextColour();

                RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.GetLeaderboard("HIGH_SCORES", (ESL_Leaderboard result) =>
                {
                    if (menuIndex != 3) return; // a later selection shows its own scores
                    // Unlike items 1 and 2, the waiting text and the cleared string are set before
                    // the result code is checked. A failure still replaces them with the error
                    // text.
                    scoreTable.GetComponent<Text>().text = "Please wait...";
                    currentScoresString = null;
                    if (result.resultCode == ESL_ResultCode.Success)
                    {
                        // The parsed score is stored, but only the raw Score text is displayed.
                        int.TryParse(result.SteamUserEntry.Score, out currentUserScore);
                        // Shows GlobalRank as the entry number instead of a running count.
                        currentScoresString = currentScoresString + "Entry " + result.SteamUserEntry.GlobalRank + " : " + result.SteamUserEntry.PlayerName + " - " + result.SteamUserEntry.Score + "\n";
                        scoreTable.GetComponent<Text>().text = currentScoresString;
                    }
                    else
                    {
                        scoreTable.GetComponent<Text>().text = "Failed to fetch scores. Error code: " + result.resultCode;
                        Debug.Log("Failed fetching: " + result.resultCode);
                    }
                }, 1, 100);
                ChangeTextColour();
            }
            // CLOSE PANEL
            else if (closePanelConditions && menuIndex == 4)
            {
                ChangeTextColour();
                // Mirrors Cancel in Update: reset to Global, restore the waiting text and hide the
                // panel.
                menuIndex = 1;
                scoreTable.GetComponent<Text>().text = "Please wait...";
                leaderboardsPanel.SetActive(false);
            }
        }


    }
}
