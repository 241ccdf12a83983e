/*
 * Holds the twelve key bindings, four for moving and eight for shooting directions, behind the
 * static CM reference that AssignControls reads and writes. Awake loads each binding from
 * PlayerPrefs, falling back to a default, so the values are ready before any Start method uses
 * them.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it pointing at the first one but
    /// still load their own bindings.
    /// </summary>
    public static ControlManager CM;

    public KeyCode moveUp { get; set; }
    public KeyCode moveRight { get; set; }
    public KeyCode moveDown { get; set; }
    public KeyCode moveLeft { get; set; }
    public KeyCode shootUp { get; set; }
    public KeyCode shootUpRight { get; set; }
    public KeyCode shootRight { get; set; }
    public KeyCode shootDownRight { get; set; }
    public KeyCode shootDown { get; set; }
    public KeyCode shootDownLeft { get; set; }
    public KeyCode shootLeft { get; set; }
    public KeyCode shootUpLeft { get; set; }

    private void Awake()
    {
        if (CM == null)
        {
            CM = this;
        }

        //defualt controls are loaded. if current key assignement is detected, it is loaded instead. 

        moveUp = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("MoveUp", KeyCode.W.ToString()));
        // Each stored string is a KeyCode name such as "D", and Enum.Parse throws an
        // ArgumentException if a saved value is not a valid name; shooting defaults follow the
        // numeric keypad layout, e.g. Keypad9 at top right for up-right.
        moveRight = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("MoveRight", KeyCode.D.ToString()));
        moveDown = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("MoveDown", KeyCode.S.ToString()));
        moveLeft = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("MoveLeft", KeyCode.A.ToString()));
        shootUp = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootUp", KeyCode.Keypad8.ToString()));
        shootUpRight = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootUpRight", KeyCode.Keypad9.ToString()));
        shootRight = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootRight", KeyCode.Keypad6.ToString()));
        shootDownRight = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootDownRight", KeyCode.Keypad3.ToString()));
        shootDown = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootDown", KeyCode.Keypad2.ToString()));
        shootDownLeft = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootDownLeft", KeyCode.Keypad1.ToString()));
        shootLeft = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootLeft", KeyCode.Keypad4.ToString()));
        shootUpLeft = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("ShootUpLeft", KeyCode.Keypad7.ToString()));

    }

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {

    }
}
