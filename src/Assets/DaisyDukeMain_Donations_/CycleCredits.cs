/*
 * Closes the credits panel on Escape or the Rewired Cancel action, and otherwise counts presses of
 * the Confirm, Pause, Slow Time or Explode actions while the panel is shown. The first press fills
 * the title and body with the credits text. The second press rewrites the same text, resets the
 * count and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CycleCredits : MonoBehaviour
{
    public GameObject creditsPanel;
    public Text titleText;
    public Text mainText;
    int cycleCount;

    // input support for rewired stuff!
    public int playerId = 0;
    private Rewired.Player player;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up once here; playerId defaults to 0, and changing it after Start has no effect.
        player = Rewired.ReInput.players.GetPlayer(playerId);
    }

    // Update is called once per frame
    void Update()
    {
        if (creditsPanel != null)
        {
            if (creditsPanel.activeSelf)
            {
                if (creditsPanel != null)
                {
                    if (Input.GetKeyDown(KeyCode.Escape) || player.GetButtonDown("Cancel"))
                    {
                        // Resetting here makes the next opening start again from the first press;
                        // the texts are left as they were.
                        cycleCount = 0;
                        creditsPanel.SetActive(false);
                    }
                }
            }
        }
        

        // Runs after the close check, so a panel hidden above fails activeSelf here and the same
        // frame cannot also advance the count.
        if (creditsPanel != null)
        {
            if (creditsPanel.activeSelf)
            {
                if (player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode"))
                {
                    cycleCount++;

                    // Example: opening the panel and pressing Confirm twice gives cycleCount 1 and
                    // then 2, which resets it to 0 and closes the panel.
                    if (cycleCount == 1)
                    {
                        titleText.text = "CREDITS!";
                        mainText.text = "GAME DESIGN, CODING, AND ADDITIONAL ART BY\n" +
                            "ALEX EXAMPLE\n\n" +
                            "ART AND CHARACTER DESIGN BY\n" +
                            "JORDAN SAMPLE\n" +
                            "JORDANSAMPLE.EXAMPLE\n\n" +
                            "MUSIC BY\n" +
                            "TAYLOR DEMO\n" +
                            "TAYLORDEMO.EXAMPLE\n\n" +
                            "TESTED BY\n" +
                            "TAYLOR DEMO, CASEY PLACEHOLDER, JORDAN SAMPLE, AND OTHERS WHO HAVE CHOSEN TO BE ANONYMOUS";
                    }
                    else if (cycleCount >= 2)
                    {
                        cycleCount = 0;
                        titleText.text = "CREDITS!";
                        mainText.text = "GAME DESIGN, CODING, AND ADDITIONAL ART BY\n" +
                            "ALEX EXAMPLE\n\n" +
                            "ART AND CHARACTER DESIGN BY\n" +
                            "JORDAN SAMPLE\n" +
                            "JORDANSAMPLE.EXAMPLE\n\n" +
                            "MUSIC BY\n" +
                            "TAYLOR DEMO\n" +
                            "TAYLORDEMO.EXAMPLE\n\n" +
                            "TESTED BY\n" +
                            "TAYLOR DEMO, CASEY PLACEHOLDER, JORDAN SAMPLE, AND OTHERS WHO HAVE CHOSEN TO BE ANONYMOUS";
                        creditsPanel.SetActive(false);
                    }
                }
            }
        }
    }
}
