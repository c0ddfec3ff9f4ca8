/*
 * Runs the in-game HUD and its pause and end-of-game overlays, turning mouse clicks into world
 * points and testing them against UI_Button objects. Time.timeScale doubles as the menu state:
 * ShowPauseMenu and ShowEndWindow set it to 0, and Update checks the overlay buttons only while it
 * is 0. SetInitStats runs first to lay out the bars, then each SetStats call pushes score, time,
 * lives and fails into the HUD and the end-window totals, and keeps TopScore in PlayerPrefs.
 * ShowEndWindow later reads those totals back from the text fields SetStats wrote.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UI_Ingame : MonoBehaviour
{
	public float UI_LayerOffset;
	
	public MeshRenderer overlay;
	
	public TextMesh loading;
	
	public TextMesh scoreUI;
	public TextMesh timeUI;
	public TextMesh GameOverUI;
	
	public TextMesh GO_ScoreValue_UI;
	public TextMesh GO_LifeBonusValue_UI;
	public TextMesh GO_TimeBonusValue_UI;
	public TextMesh GO_TotalScoreValue_UI;
	
	public Simple3DTextAnimator recordText;
	
	public UI_ProgressBar failsUI;
	public UI_ProgressBar lifesUI;
	
	public UI_Button pauseButton;
	public UI_Button resumeButton;
	public UI_Button restartButton;
	public UI_Button musicButton;
	public UI_Button soundButton;
	public UI_Button exitButton;
	
	public SoundManager soundManager;
	
	public AudioClip sound_Record;
	public AudioClip sound_Lose;
	public AudioClip sound_Win;
	
	public AudioClip sound_Click;
	
	/// <summary>
	/// Set by ShowEndWindow; it blocks the resume, music and sound buttons, so only restart and
	/// exit act after the game ends.
	/// </summary>
	private bool gameOver=false;
	private bool disabledResume=false;
	
	/// <summary>
	/// These hold the values from the previous SetStats call, so the score or lives display pulses
	/// only when its value changes.
	/// </summary>
	private int oldScore=0;
	private int oldLifes=0;
	private int currentRecord=0;
	
	public GameObject facebookPrefab;
	
	/// <summary>
	/// True once SetStats has announced a new best score this level, so later rises update TopScore
	/// without the sound or text.
	/// </summary>
	private bool recordBeaten=false;
	
	
	
	/// <summary>
	/// Resets stored progress on quit, so the next launch starts at level 1 with the main menu kept
	/// up (WentHome 1).
	/// </summary>
	public void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("CurrentLevel",1);
		PlayerPrefs.SetInt("WentHome",1);
		PlayerPrefs.SetInt("ThisLevelScore",0);
		
	}
	public IEnumerator Start()
	{
		PlayerPrefs.SetInt("ThisLevelScore",0);
		GameOverUI.gameObject.SetActive(false);
		
		if(loading.gameObject.activeSelf)
			loading.gameObject.SetActive(false);
		
		if(!soundManager.GetMusicEnabled())
			musicButton.SwapTextures();
		if(!soundManager.GetSoundsEnabled())
			soundButton.SwapTextures();
		
		// TopScore is read and the pause menu hidden only at the end of the first frame;
		// ShowPauseMenu(false) also sets timeScale back to 1.
		yield return new WaitForEndOfFrame();
		
		if(PlayerPrefs.HasKey("TopScore")){
			currentRecord=PlayerPrefs.GetInt("TopScore");
		}
		
		ShowPauseMenu(false);
	}
	
	public void Update()
	{
		if(Input.GetMouseButtonUp(0)){
			// UI_LayerOffset is passed as the distance from the camera, so the click is placed on
			// the UI plane at that depth.
			Vector3 mouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,UI_LayerOffset));
			
			if(pauseButton.IsPressed(mouse)){
				soundManager.PlaySound(sound_Click);
				pauseButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
				// Pause toggles: a running game pauses and sends ShowInterstitial to the object
				// named GoogleMobileAdsObj, while a paused game resumes.
				if(Time.timeScale>0){
					ShowPauseMenu(true);
					GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
				}else{
					ShowPauseMenu(false);
				}
			}
			
			// A timeScale of zero means the pause or end window is open, so its buttons are
			// checked only then.
			if(Time.timeScale==0){
				if(!disabledResume && resumeButton.IsPressed(mouse) && !gameOver){
					soundManager.PlaySound(sound_Click);
					resumeButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
					ShowPauseMenu(false);
				}
				if(restartButton.IsPressed(mouse)){
					soundManager.PlaySound(sound_Click);
					restartButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
					loading.gameObject.SetActive(true);
					ShowPauseMenu(false);
					// Time.timeScale survives scene loads, so it is reset here or the reloaded
					// scene would start frozen.
					Time.timeScale=1;
					// WentHome 0 makes UI_MainMenu skip itself and enable game logic right away
					// after the reload.
					PlayerPrefs.SetInt("WentHome",0);
					if(GameObject.Find("FacebookGO(Clone)")!=null)
						GameObject.Find("FacebookGO(Clone)").SendMessage("DestroyFacebook");
					Application.LoadLevel(Application.loadedLevel);
				}
				if(musicButton.IsPressed(mouse) && !gameOver){
					soundManager.PlaySound(sound_Click);
					musicButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
					soundManager.MusicSwitch();
				}
				if(soundButton.IsPressed(mouse) && !gameOver){
					soundManager.PlaySound(sound_Click);
					soundButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
					soundManager.SoundsSwitch();
				}
				if(exitButton.IsPressed(mouse)){
					soundManager.PlaySound(sound_Click);
					exitButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
					loading.gameObject.SetActive(true);
					Time.timeScale=1;
					// WentHome 1 keeps the main menu up, with game logic off, after scene index 1
					// loads.
					PlayerPrefs.SetInt("WentHome",1);
					if(GameObject.Find("FacebookGO(Clone)")!=null)
						GameObject.Find("FacebookGO(Clone)").SendMessage("DestroyFacebook");
					GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
					Application.LoadLevel(1);
				}
			}
		}
	}
	
	public void ShowEndWindow(bool win)
	{
		gameOver=true;
		Time.timeScale=0;		
		overlay.enabled=true;
		exitButton.GetMeshRenderer().enabled=true;
		pauseButton.GetMeshRenderer().enabled=false;
		restartButton.GetMeshRenderer().enabled=true;
		
		scoreUI.SendMessage("SetScalerActive",false,SendMessageOptions.DontRequireReceiver);
		lifesUI.SendMessage("SetScalerActive",false,SendMessageOptions.DontRequireReceiver);
		
		failsUI.gameObject.SetActive(false);
		lifesUI.gameObject.SetActive(false);
		scoreUI.gameObject.SetActive(false);
		timeUI.gameObject.SetActive(false);
		GameOverUI.gameObject.SetActive(true);
		
		// Only when no FacebookGO clone exists does this spawn one, request an interstitial and
		// play the win or lose sound, so a repeated call stays silent.
		if(GameObject.Find("FacebookGO(Clone)")==null){
			print("Facebook exsits: "+GameObject.Find("FacebookGO(Clone)"));
			
			Instantiate(facebookPrefab);
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
			if(!win){
				soundManager.PlaySound(sound_Lose);
			}else{
				soundManager.PlaySound(sound_Win);
			}
		}
		
		// A loss hides the three bonus rows and moves restart to its parent's origin. A win gives
		// restart the exit button's scale and places it one unit right of the pause button.
		if(!win){
			
			GO_TimeBonusValue_UI.gameObject.SetActive(false);
			GO_TimeBonusValue_UI.transform.parent.gameObject.SetActive(false);
			
			GO_LifeBonusValue_UI.gameObject.SetActive(false);
			GO_LifeBonusValue_UI.transform.parent.gameObject.SetActive(false);
			
			GO_TotalScoreValue_UI.gameObject.SetActive(false);
			GO_TotalScoreValue_UI.transform.parent.gameObject.SetActive(false);
			
			restartButton.gameObject.transform.localPosition=Vector3.zero;
			
			
		}else{
			GameOverUI.text="YOU WON!";
			
			restartButton.gameObject.transform.localScale = exitButton.gameObject.transform.localScale;
			restartButton.gameObject.transform.localPosition = pauseButton.gameObject.transform.localPosition;
			Vector3 restartPosition = restartButton.gameObject.transform.localPosition;
			restartPosition.x+=1;
			restartButton.gameObject.transform.localPosition = restartPosition;
		}
		
		// The total is the text SetStats last wrote, for example 273 for score 150, time 12 and
		// lives 3. If it beats the record, the record sound and text play again, even when
		// SetStats already announced a record.
		int totalscore=int.Parse(GO_TotalScoreValue_UI.text);
		if(currentRecord<totalscore){
			soundManager.PlaySound(sound_Record);
			currentRecord=totalscore;
			
			PlayerPrefs.SetInt("TopScore",totalscore);
			
			if(recordText)recordText.Show("NEW RECORD!");
		}
		// A time bonus of zero or less hides its row.
		if(int.Parse(GO_TimeBonusValue_UI.text)<=0){
			GO_TimeBonusValue_UI.transform.parent.gameObject.SetActive(false);
		}
		
		
	}
	public void ShowPauseMenu(bool visible)
	{
		if(visible)
			Time.timeScale=0;
		else
			Time.timeScale=1;
			
		overlay.enabled=visible;
		if(!disabledResume)
			resumeButton.GetMeshRenderer().enabled=visible;
		restartButton.GetMeshRenderer().enabled=visible;
		musicButton.GetMeshRenderer().enabled=visible;
		soundButton.GetMeshRenderer().enabled=visible;
		exitButton.GetMeshRenderer().enabled=visible;
	}
	
	
	public void SetInitStats(int initScore,int initFails,int initTime,int initLifes)
	{
		// A positive fail limit caps failsUI, whose SetValue ignores larger values. It also shifts
		// the bar left by one width per extra unit: 3 fails at width 0.5 moves it 1.0. That
		// position is then stored as the anchor UI_ProgressBar sizes from.
		if(initFails>0){
			failsUI.maxValue=initFails;
			
			Vector3 failsPosition = failsUI.gameObject.transform.localPosition;
			failsPosition.x-=((initFails-1) * failsUI.gameObject.transform.lossyScale.x);
			failsUI.gameObject.transform.localPosition = failsPosition;
			failsUI.SetInitialPosition(failsUI.gameObject.transform.localPosition);
		}else{
			failsUI.gameObject.SetActive(false);
		}
		
		if(initTime<=0)
			timeUI.gameObject.SetActive(false);
		
		lifesUI.SetValue(initLifes);
	
		if(scoreUI){
			scoreUI.text=initScore.ToString();
			PlayerPrefs.SetInt("ThisLevelScore",initScore);
			
		}
		oldLifes=initLifes;
		oldScore=initScore;
	}
	
	
	public void SetStats(int newScore,int newFails,int newTime,int newLifes)
	{
		
		// Zero or negative time hides the timer, and nothing here turns it back on.
		if(newTime>0)
			timeUI.text=newTime.ToString();
		else
			timeUI.gameObject.SetActive(false);
		
		lifesUI.SetValue(newLifes);
		if(oldLifes!=newLifes){
			lifesUI.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
		}
		
		failsUI.SetValue(newFails);
		
		scoreUI.text=newScore.ToString();
		PlayerPrefs.SetInt("ThisLevelScore",newScore);
		if(oldScore!=newScore){
			scoreUI.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
		}
		
		GO_ScoreValue_UI.text=newScore.ToString();		
		// The time bonus is ten points per time unit and lives add one each. Score 150, time 12
		// and lives 3 give a bonus of 120 plus 3, for a total of 273; with time 0 the total is
		// 153.
		GO_TimeBonusValue_UI.text=(newTime*10).ToString();
		GO_LifeBonusValue_UI.text=newLifes.ToString();
		if(newTime>0)
			GO_TotalScoreValue_UI.text=(newScore+(newTime*10)+newLifes).ToString();		
		else
			GO_TotalScoreValue_UI.text=(newScore+newLifes).ToString();
			
		// The first score above the record plays the record sound and shows the text once; later
		// rises only store the new TopScore.
		if(recordBeaten && currentRecord<newScore){
			currentRecord=newScore;
			PlayerPrefs.SetInt("TopScore",newScore);
			
		}else if(newScore>currentRecord){
			soundManager.PlaySound(sound_Record);
			if(recordText)recordText.Show("NEW RECORD!");
			currentRecord=newScore;
			recordBeaten=true;
			PlayerPrefs.SetInt("TopScore",newScore);
		}
		
		
		oldLifes=newLifes;
		oldScore=newScore;
	}
}
