using UnityEngine;

/// <summary>
/// Keeps the music and sounds settings in PlayerPrefs (on until switched off) and keeps every
/// switch's icon in step with them.
/// </summary>
[System.Serializable]
public class SoundManager : MonoBehaviour
{
	public AudioSource music;
	public AudioSource sounds;
	
	public UI_Button[] musicButtons;
	public UI_Button[] soundButtons;
	
	public void Start()
	{
		music.mute=!GetMusicEnabled();
		music.Play();
	}
	
	public bool GetMusicEnabled()
	{
		return PlayerPrefs.GetInt("Music",1)>0;
	}
	
	public bool GetSoundsEnabled()
	{
		return PlayerPrefs.GetInt("Sounds",1)>0;
	}
	
	public void MusicSwitch()
	{
		PlayerPrefs.SetInt("Music",GetMusicEnabled()?0:1);
		music.mute=!GetMusicEnabled();
		foreach(UI_Button button in musicButtons)
			button.SwapTextures();
	}
	
	public void SoundsSwitch()
	{
		PlayerPrefs.SetInt("Sounds",GetSoundsEnabled()?0:1);
		foreach(UI_Button button in soundButtons)
			button.SwapTextures();
	}
	
	public void PlaySound(AudioClip clip)
	{
		if(GetSoundsEnabled())
			sounds.PlayOneShot(clip);
	}
}
