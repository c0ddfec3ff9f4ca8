/*
 * Drives the main menu: it turns game logic on or off from the WentHome flag, shows the best
 * score, and turns clicks into play, music, sound and exit actions. Play hides the menu contents
 * and opens the help window, and once that window object is gone, Update hides the menu and
 * enables game logic.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UI_MainMenu : MonoBehaviour
{
	
	public float UI_LayerOffsetZ;
	
	public GameLogic gameLogic;
	public EnemySpawner menuEnemySpawner;
	
	public TextMesh record;
	public UI_Button playButton;
	public UI_Button musicButton;
	public UI_Button soundButton;
	public UI_Button exitButton;
	public GameObject helpWindow;
	
	public SoundManager soundManager;
	
	public AudioClip sound_Click;
	
	
	private bool modesMenuVisible=false;
	
	public IEnumerator Start()
	{
		
		if(!soundManager.GetMusicEnabled())
			musicButton.SwapTextures();
		if(!soundManager.GetSoundsEnabled())
			soundButton.SwapTextures();
		
		yield return new WaitForEndOfFrame();
		
		// A missing or positive WentHome keeps the menu up with game logic off; a value of 0, set
		// on restart, goes straight into play.
		if(!PlayerPrefs.HasKey("WentHome"))
			gameLogic.enabled=false;
		else if(PlayerPrefs.GetInt("WentHome")>0){
			gameLogic.enabled=false;
		}else{
			gameLogic.enabled=true;
			menuEnemySpawner.gameObject.SetActive(false);
			gameObject.SetActive(false);
		}
		
		if(record && PlayerPrefs.HasKey("TopScore")){
			record.text="BEST SCORE: "+PlayerPrefs.GetInt("TopScore");
		}
		
		helpWindow.SetActive(false);
		
		GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
	}
	
	public void Update()
	{
		
		// Unity's null test is also true for a destroyed object, so this runs once the help window
		// is destroyed.
		if(!helpWindow){
			gameObject.SetActive(false);
			gameLogic.enabled=true;
		}
		
		if(Input.GetMouseButtonUp(0)){
			// The distance is the UI plane's z minus the camera's z: a plane at 0 and a camera at
			// -10 give 10.
			Vector3 mouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,(UI_LayerOffsetZ-Camera.main.gameObject.transform.position.z)));
			
			if(playButton.IsPressed(mouse)){
				soundManager.PlaySound(sound_Click);
				playButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
				
				menuEnemySpawner.gameObject.SetActive(false);
				
				// The result includes this object's own transform, so the object is reactivated
				// afterwards to keep Update running.
				foreach(Transform childTransform in GetComponentsInChildren(typeof(Transform)))
					childTransform.gameObject.SetActive(false);
				
				gameObject.SetActive(true);
				
				helpWindow.SetActive(true);
				
				GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
				
			}
			
			if(musicButton.IsPressed(mouse)){
				soundManager.MusicSwitch();
				soundManager.PlaySound(sound_Click);
				musicButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
			}
			
			if(soundButton.IsPressed(mouse)){
				soundManager.SoundsSwitch();
				soundManager.PlaySound(sound_Click);
				soundButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
			}
			
			if(exitButton.IsPressed(mouse)){
				soundManager.PlaySound(sound_Click);
				exitButton.SendMessage("Scale",SendMessageOptions.DontRequireReceiver);
				Application.Quit();
			}
		}
	}
}
