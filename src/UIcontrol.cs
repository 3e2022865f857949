/*
 * Drives a menu screen: sound and music toggles, play, settings, new game and exit panels. The
 * sound and music flags live in PlayerPrefs as 1 for on and 0 for off, and read as 1 when the key
 * is missing. Start paints both button icons from those flags, and each toggle click flips the
 * stored value, saves it and swaps the icon. Most handlers play the click audio through
 * mScriptChangeSound, while mScriptChangeMusic is only started or stopped by the music toggle.
 * NewGame resets saved progress keys and then loads the Map1 level.
 */
using UnityEngine;
using UnityEngine.UI;
using TextFx;

public class UIcontrol : MonoBehaviour {
	public GameObject pn_Loading;
	public GameObject Loading;
	public Sprite soundOnSprite;
	public Sprite soundOffSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Button soundButton;
	public Button musicButton;
	public MusicChange mScriptChangeMusic;
	public SoundChange mScriptChangeSound;
	public GameObject pn_Setting;
	public GameObject pn_Exit;

	void Start () {
		SetupSoundButton ();
		SetupMusicButton ();
	}

	public void SoundClick ()
	{
		mScriptChangeSound.PlayAudio ();
		// With the default of 1, a player who has no saved value starts with sound on, so the
		// first click turns it off.
		int checkSound = PlayerPrefs.GetInt (Constains.KEY_SOUND, 1);
		if (checkSound == 1) {
			PlayerPrefs.SetInt (Constains.KEY_SOUND, 0);
			PlayerPrefs.Save ();
			soundButton.GetComponent<Image> ().sprite = soundOffSprite;
		} else {
			PlayerPrefs.SetInt (Constains.KEY_SOUND, 1);
			PlayerPrefs.Save ();
			soundButton.GetComponent<Image> ().sprite = soundOnSprite;
		}
	}

	public void MusicClick ()
	{
		// Click feedback goes through the sound script here too; the music script is only stopped
		// or restarted in the branches below.
		mScriptChangeSound.PlayAudio ();
		int checkMusic = PlayerPrefs.GetInt (Constains.KEY_MUSIC, 1);
		if (checkMusic == 1) {
			PlayerPrefs.SetInt (Constains.KEY_MUSIC, 0);
			PlayerPrefs.Save ();
			musicButton.GetComponent<Image> ().sprite = musicOffSprite;
			mScriptChangeMusic.StopAudio ();
		} else {
			PlayerPrefs.SetInt (Constains.KEY_MUSIC, 1);
			PlayerPrefs.Save ();
			musicButton.GetComponent<Image> ().sprite = musicOnSprite;
			mScriptChangeMusic.PlayAudio ();
		}
	}
	public void OnRateButtonClick()
	{
		Application.OpenURL("market://details?id=com.SheepFarm");
	}
	/// <summary>
	/// SetupSoundButton and SetupMusicButton use the same default of 1, so the icons match what the
	/// toggles read.
	/// </summary>
	private void SetupSoundButton ()
	{
		int checkSound = PlayerPrefs.GetInt (Constains.KEY_SOUND, 1);
		if (checkSound == 1) {
			soundButton.GetComponent<Image> ().sprite = soundOnSprite;
		} else {
			soundButton.GetComponent<Image> ().sprite = soundOffSprite;
		}
	}
	public void SetupMusicButton()
	{
		int checkMusic = PlayerPrefs.GetInt (Constains.KEY_MUSIC, 1);
		if (checkMusic == 1) {
			musicButton.GetComponent<Image> ().sprite = musicOnSprite;
		} else {
			musicButton.GetComponent<Image> ().sprite = musicOffSprite;
		}
	}


	public void showPnChoosePlay (){
		pn_Loading.SetActive (true);
		mScriptChangeSound.PlayAudio ();
	}
	public void GoScenePlay ()
	{
		pn_Loading.SetActive (false);
		// GetInt with no default returns 0 for a missing key, so when CHECKHD was never saved,
		// these two keys are also deleted before Loading is shown.
		if (PlayerPrefs.GetInt ("CHECKHD") == 0) {
			PlayerPrefs.DeleteKey ("KEY_SOSUAACTIVE");
			PlayerPrefs.DeleteKey ("SOTUI");
		}
		Loading.SetActive (true);
		mScriptChangeSound.PlayAudio ();
	}
	public void HidePnPlay (){
		pn_Loading.SetActive (false);
		mScriptChangeSound.PlayAudio ();
	}

	public void showSetting (){
		pn_Setting.SetActive (true);
		mScriptChangeSound.PlayAudio ();
	}
	public void NewGame ()
	{
		// Setting CHECKHD to 0 makes a later GoScenePlay delete its keys as well. The mission
		// counters are zeroed rather than deleted, and every write is saved before the level
		// loads.
		PlayerPrefs.SetInt ("CHECKHD", 0);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("CHECKDAY", 1);
		PlayerPrefs.Save ();
		PlayerPrefs.DeleteKey ("SOTUI");
		PlayerPrefs.DeleteKey ("KEY_SOCUUACTIVE");
		PlayerPrefs.DeleteKey ("KEY_SOSUAACTIVE");
		PlayerPrefs.DeleteKey ("KEY_SOTUIACTIVE");
		PlayerPrefs.DeleteKey ("SOTUILONG");
		PlayerPrefs.DeleteKey ("KEY_SOBAOACTIVE");
		PlayerPrefs.DeleteKey ("SOSUA");
		PlayerPrefs.SetInt ("valueMissionCuu1", 0);
		PlayerPrefs.SetInt ("valueMissionCuu2", 0);
		PlayerPrefs.SetInt ("valueMissionCuu3", 0);
		PlayerPrefs.Save ();
		Application.LoadLevel ("Map1");
	}

	public void closeSetting (){
		pn_Setting.SetActive (false);
		mScriptChangeSound.PlayAudio ();
	}

	public void showExit (){
		// When isAd() is true, the exit goes through MyAdvertisement.ExitGame and the confirmation
		// panel stays hidden.
		if (MyAdvertisement.isAd ()) {
			MyAdvertisement.ExitGame ();
		} else {
			pn_Exit.SetActive (true);
		}
		mScriptChangeSound.PlayAudio ();
	}

	/// <summary>
	/// If check is true, the application quits; if false, the click plays and the exit panel is
	/// hidden.
	/// </summary>
	public void YesOrNo (bool check){
		if (check == true) {
			Application.Quit ();
			mScriptChangeSound.PlayAudio ();
		} else {
			mScriptChangeSound.PlayAudio ();
			pn_Exit.SetActive (false);
		}
	}


}
