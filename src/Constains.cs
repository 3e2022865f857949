using UnityEngine;

/// <summary>
/// The game's constants: PlayerPrefs keys of the settings, and the DataManager.SetData names.
/// </summary>
public class Constains : MonoBehaviour {
    public static string KEY_SOUND = "KEY_SOUND";
    public static string KEY_MUSIC = "KEY_MUSIC";

    public string SaveDay = "SaveDay";
}
