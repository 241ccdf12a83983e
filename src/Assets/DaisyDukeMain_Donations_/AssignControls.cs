/*
 * Lets the player rebind each movement and shooting key from an options menu and saves the choice.
 * At start it writes the current key names from the shared ControlManager.CM instance onto each
 * matching button under the child OptionsPanel. A rebind runs as a coroutine. StartAssignment
 * launches AssignKey, which sets waitingForKey and waits. OnGUI captures the next key event into
 * newKey and clears the flag. AssignKey then stores the key on ControlManager.CM, shows it on the
 * Text given through SendText, and writes its name to PlayerPrefs for ControlManager to read back
 * on the next load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssignControls : MonoBehaviour
{
    Transform menuPanel;
    Event keyEvent;
    Text buttonText;
    KeyCode newKey;

    bool waitingForKey;

    // Start is called before the first frame update
    void Start()
    {
        // transform.Find searches direct children only, so OptionsPanel must sit directly under
        // this object; the loop below reads ControlManager.CM, which relies on it having been
        // assigned in ControlManager's Awake.
        menuPanel = transform.Find("OptionsPanel");
        
        waitingForKey = false;

        // Buttons are matched by exact GameObject name, and children with any other name keep
        // their label; the first Text found on the button or its descendants receives the KeyCode
        // name, e.g. "Keypad8".
        for(int i = 0; i < menuPanel.childCount; i++)
        {
            if(menuPanel.GetChild(i).name == "MoveUpButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.moveUp.ToString();
            }
            else if(menuPanel.GetChild(i).name == "MoveRightButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.moveRight.ToString();
            }
            else if (menuPanel.GetChild(i).name == "MoveDownButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.moveDown.ToString();
            }
            else if (menuPanel.GetChild(i).name == "MoveLeftButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.moveLeft.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootUpButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootUp.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootUpRightButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootUpRight.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootRightButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootRight.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootDownRightButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootDownRight.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootDownButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootDown.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootDownLeftButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootDownLeft.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootLeftButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootLeft.ToString();
            }
            else if (menuPanel.GetChild(i).name == "ShootUpLeftButton")
            {
                menuPanel.GetChild(i).GetComponentInChildren<Text>().text = ControlManager.CM.shootUpLeft.ToString();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, and keyEvent keeps the
    /// latest so the waiting coroutine can inspect it; only while waitingForKey is set does a key
    /// event become newKey, and clearing the flag keeps just the first press.
    /// </summary>
    void OnGUI()
    {
        keyEvent = Event.current;

        if (keyEvent.isKey && waitingForKey)
        {
            newKey = keyEvent.keyCode;
            waitingForKey = false;
        }
    }
    /// <summary>
    /// Entry point for a rebind request; while one is already waiting for a key, further calls here
    /// are ignored, so only one assignment started this way waits at a time.
    /// </summary>
    public void StartAssignment(string keyName)
    {
        if (!waitingForKey)
        {
            StartCoroutine(AssignKey(keyName));
        }
    }
    /// <summary>
    /// Stores the Text that AssignKey rewrites once a key arrives, so it must be supplied before
    /// that key press.
    /// </summary>
    public void SendText(Text text)
    {
        buttonText = text;
    }

    /// <summary>
    /// Yields one frame at a time until the last GUI event OnGUI recorded is a key event.
    /// </summary>
    IEnumerator waitForKey()
    {
        while (!keyEvent.isKey)
        {
            yield return null;
        }
    }

    /// <summary>
    /// keyName is the camelCase property name, and each case saves under the PascalCase key that
    /// ControlManager.Awake reads; for example, pressing the right arrow during "shootRight" stores
    /// KeyCode.RightArrow and saves the string "RightArrow" under "ShootRight".
    /// </summary>
    public IEnumerator AssignKey(string keyName)
    {
        // Set before waiting so OnGUI starts accepting the next key press into newKey.
        waitingForKey = true;

        yield return waitForKey();

        // A keyName matching no case changes nothing, though the key press has still been consumed
        // and waitingForKey cleared.
        switch (keyName)
        {
            case "moveUp":
                ControlManager.CM.moveUp = newKey;
                buttonText.text = ControlManager.CM.moveUp.ToString();
                // Saved as the enum name so ControlManager can turn it back into a KeyCode with
                // Enum.Parse.
                PlayerPrefs.SetString("MoveUp", ControlManager.CM.moveUp.ToString());
                break;
            case "moveRight":
                ControlManager.CM.moveRight = newKey;
                buttonText.text = ControlManager.CM.moveRight.ToString();
                PlayerPrefs.SetString("MoveRight", ControlManager.CM.moveRight.ToString());
                break;
            case "moveDown":
                ControlManager.CM.moveDown = newKey;
                buttonText.text = ControlManager.CM.moveDown.ToString();
                PlayerPrefs.SetString("MoveDown", ControlManager.CM.moveDown.ToString());
                break;
            case "moveLeft":
                ControlManager.CM.moveLeft = newKey;
                buttonText.text = ControlManager.CM.moveLeft.ToString();
                PlayerPrefs.SetString("MoveLeft", ControlManager.CM.moveLeft.ToString());
                break;
            case "shootUp":
                ControlManager.CM.shootUp = newKey;
                buttonText.text = ControlManager.CM.shootUp.ToString();
                PlayerPrefs.SetString("ShootUp", ControlManager.CM.shootUp.ToString());
                break;
            case "shootUpRight":
                ControlManager.CM.shootUpRight = newKey;
                buttonText.text = ControlManager.CM.shootUpRight.ToString();
                PlayerPrefs.SetString("ShootUpRight", ControlManager.CM.shootUpRight.ToString());
                break;
            case "shootRight":
                ControlManager.CM.shootRight = newKey;
                buttonText.text = ControlManager.CM.shootRight.ToString();
                PlayerPrefs.SetString("ShootRight", ControlManager.CM.shootRight.ToString());
                break;
            case "shootDownRight":
                ControlManager.CM.shootDownRight = newKey;
                buttonText.text = ControlManager.CM.shootDownRight.ToString();
                PlayerPrefs.SetString("ShootDownRight", ControlManager.CM.shootDownRight.ToString());
                break;
            case "shootDown":
                ControlManager.CM.shootDown = newKey;
                buttonText.text = ControlManager.CM.shootDown.ToString();
                PlayerPrefs.SetString("ShootDown", ControlManager.CM.shootDown.ToString());
                break;
            case "shootDownLeft":
                ControlManager.CM.shootDownLeft = newKey;
                buttonText.text = ControlManager.CM.shootDownLeft.ToString();
                PlayerPrefs.SetString("ShootDownLeft", ControlManager.CM.shootDownLeft.ToString());
                break;
            case "shootLeft":
                ControlManager.CM.shootLeft = newKey;
                buttonText.text = ControlManager.CM.shootLeft.ToString();
                PlayerPrefs.SetString("ShootLeft", ControlManager.CM.shootLeft.ToString());
                break;
            case "shootUpLeft":
                ControlManager.CM.shootUpLeft = newKey;
                buttonText.text = ControlManager.CM.shootUpLeft.ToString();
                PlayerPrefs.SetString("ShootUpLeft", ControlManager.CM.shootUpLeft.ToString());
                break;
        }

        yield return null;
    }
}
