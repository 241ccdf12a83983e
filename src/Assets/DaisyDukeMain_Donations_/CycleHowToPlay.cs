/*
 * Pages through a story screen and five how-to-play screens in a panel, driven by the Rewired
 * input player. While the panel is shown, each press of Confirm, Pause, Slow Time or Explode
 * increments cycleCount and swaps in the text for that page. The seventh press, or Escape or
 * Cancel at any point, clears both texts, resets the count and hides the panel. Because the texts
 * are cleared on close, the panel reopens with empty text until the first press.
 */
using UnityEngine;
using UnityEngine.UI;

public class CycleHowToPlay : MonoBehaviour
{
    public GameObject howToPlayPanel;
    public Text titleText;
    public Text mainText;
    int cycleCount;

    // input support for rewired stuff!
    public int playerId = 0;
    private Rewired.Player player;

    /// <summary>
    /// playerId selects which Rewired player's actions are read; it is used only here, so changing
    /// it later has no effect.
    /// </summary>
    void Start()
    {
        player = Rewired.ReInput.players.GetPlayer(playerId);
    }

    // Update is called once per frame
    void Update()
    {
        // The null checks let the component sit in a scene without a panel assigned, in which case
        // Update does nothing.
        if (howToPlayPanel != null)
        {
            if (howToPlayPanel.activeSelf)
            {
                if (howToPlayPanel != null)
                {
                    // Escape is read through Unity's own Input class and Cancel through Rewired,
                    // so either input path closes the panel.
                    if (Input.GetKeyDown(KeyCode.Escape) || player.GetButtonDown("Cancel"))
                    {
                        // Count and texts are reset together, so the next opening begins before
                        // page one with a blank panel.
                        cycleCount = 0;
                        titleText.text = string.Empty;
                        mainText.text = string.Empty;
                        howToPlayPanel.SetActive(false);
                    }
                }
            }
        }
        

        // Placed after the close check: a panel hidden above fails activeSelf here, so a cancel
        // and an advance in the same frame never both act.
        if (howToPlayPanel != null)
        {
            if (howToPlayPanel.activeSelf)
            {
                // The four actions are combined with one OR, so pressing several in the same frame
                // still advances a single page.
                if (player.GetButtonDown("Confirm") || player.GetButtonDown("Pause") || player.GetButtonDown("Slow Time") || player.GetButtonDown("Explode"))
                {
                    // cycleCount is the number of the page now shown: 1 is the story and 2 to 6
                    // are the how-to-play pages.
                    cycleCount++;

                    // Trace: from a fresh open, five presses show the story and then four
                    // how-to-play pages, reaching cycleCount 5; the sixth press shows the last
                    // page, and the seventh closes.
                    if (cycleCount == 1)
                    {
                        titleText.text = "THE STORY!";
                        // Paragraphs are separated by two newline characters, so the Text
                        // component shows a blank line between them.
                        mainText.text = "It is the far future!\n\n" +
                            "Meat and dairy products are now created in labs, " +
                            "and are indistinguishable from the real thing. Plus, " +
                            "they have improved nutritional value!\n\n" +
                            "As a result, the demand for cows has dropped! " +
                            "Some herds still live in the wild, while others are " +
                            "popular attractions at zoos.\n\n" +
                            "They, along with many other animals in this future, " +
                            "are now endangered. Partly thanks to the lower demand, " +
                            "but also due to humanity still advancing technology which " +
                            "harms the environment of the Earth. Industrial parks sprawl " +
                            "for miles, paving over the wonder of the old world.\n\n" +
                            "AND NOW! Renegade machines, mutated animals and waste have " +
                            "risen up to claim the entire Earth for themselves, once and for all! " +
                            "It's up to one wild cow, Daisy Duke, to stop them with the power " +
                            "of her methane infused farts, the mutant's and machine's only known weakness!\n\n" +
                            "Survive 50 levels and save the world!";
                    }
                    else if (cycleCount == 2)
                    {
                        // All five how-to-play pages share this title; only the body text changes
                        // from page to page.
                        titleText.text = "HOW TO PLAY!";
                        mainText.text = "Enemies will spawn on each level! Eliminate them all to move on to the next!\n\n" +
                            "To take out an enemy, move near them and LET OFF A FART!!! Any enemies caught in the stench radius will EXPLODE!\n\n" +
                            "Even better, any enemy caught in the explosion of another enemy will also explode, allowing you to create chain reactions!\n\n" +
                            "The bigger the chain, the bigger the combo bonus!";
                    }
                    else if (cycleCount == 3)
                    {
                        titleText.text = "HOW TO PLAY!";
                        mainText.text = "BUT BE WARNED!\n\n" +
                            "Your farts are limited, so don't go popping off willy nilly!\n\n" +
                            "Luckily, a gas meter is always building up! Once it's full, you will get an extra fart! " +
                            "But also, the bigger an explosion chain, the quicker it fills!\n\n" +
                            "IMPORTANT: You can only fart again once your last one evaporates! Too much methane is bad " +
                            "for the atmosphere, after all!\n\n" +
                            "You can also only fart in the 'EXPLOSION ZONE' in the middle of each level!\n\n" +
                            "Another note: there are also enemies that fly in from the edges of the screen! You don't " +
                            "need to destroy them to progress but you CAN use them to help chain combos together!";
                    }
                    else if (cycleCount == 4)
                    {
                        titleText.text = "HOW TO PLAY!";
                        mainText.text = "You also have the power of SLOWMOO!!!\n\n" +
                            "This will slow down time for a limited period but YOU will still move at normal speed!\n\n" +
                            "You can also push enemies by firing MOOVES at them! (Moo + wave = moove!) " +
                            "Be careful, as they can still attack while you're moving them, but you may touch them " +
                            "unharmed while they are flashing blue!\n\n" +
                            "Use these abilities to herd enemies together and create huge explosion chains!\n\n" +
                            "Herd, herd, herd! Herd is the word!";
                    }
                    else if (cycleCount == 5)
                    {
                        titleText.text = "HOW TO PLAY!";
                        mainText.text = "BUT! Don't spend too much time herding enemies together! " +
                            "Take too long to blow up an enemy, and the DEATH OF COWS will chase you! It won't leave until you die or you blow an enemy up!\n\n" +
                            "FURTHERMORE!\n\n" +
                            "There is a time bonus! The quicker you finish a level, the higher the bonus will be!";
                    }
                    else if (cycleCount == 6)
                    {
                        // This is the last page, so the next press reaches the closing branch
                        // below.
                        titleText.text = "HOW TO PLAY!";
                        mainText.text = "The enemies you encounter have different behaviours and attacks! " +
                            "When you face new ones, study them to learn how to best deal with their threat!\n\n" +
                            "Power-ups will also appear to help you in your quest! Simply move over them to pick them up!\n\n" +
                            "GOOD LUCK OUT THERE!\n\n" +
                            "NOW GET A MOO-VE ON!!!";
                    }
                    else if (cycleCount >= 7)
                    {
                        // Closing here clears both texts just like the Escape path, so either way
                        // of leaving puts the panel in the same state.
                        cycleCount = 0;
                        titleText.text = string.Empty;
                        mainText.text = string.Empty;
                        howToPlayPanel.SetActive(false);
                    }
                }
            }
        }
    }
}
