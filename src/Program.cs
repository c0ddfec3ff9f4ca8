/*
 * Builds level 1 in code as a scene. Level1 makes each object through helpers that build on one
 * another (Add places an object, Sprite sizes and textures it, Button and Switch make it tappable)
 * and then wires the components' references to each other. Main registers that builder in
 * Application.levels and hands control to Host.Run. Objects are made in the order their Updates
 * will run, because the host walks the scene in creation order. The enemy template, spawners, game
 * logic and share button start inactive or disabled until other code clones or enables them.
 */
using UnityEngine;

/// <summary>
/// Registers level 1, built here as its scene file would hold it, and hands over to the player.
/// The screen is 4.8 by 8 units around the camera; textures and clips are blank placeholders
/// named after their role.
/// </summary>
public class Program
{
	public static void Main()
	{
		// This must come before Host.Run, which loads the level by looking this index up.
		Application.levels[1]=Level1;
		Host.Run(1);
	}
	
	public static void Level1()
	{
		// ScreenToWorldPoint adds the camera position, so a tap made with z 10 (UI_LayerOffset)
		// lands on z 0, the plane every other object uses.
		Add("Main Camera",null,0,0).AddComponent<Camera>().transform.localPosition=new Vector3(0,0,-10);
		
		SoundManager soundManager=Add("SoundManager",null,0,0).AddComponent<SoundManager>();
		soundManager.music=soundManager.gameObject.AddComponent<AudioSource>();
		soundManager.music.clip=new AudioClip("music");
		soundManager.sounds=soundManager.gameObject.AddComponent<AudioSource>();
		AudioClip click=new AudioClip("click");
		
		Add("GoogleMobileAdsObj",null,0,0).AddComponent<InterstitialAds>();
		
		// This is a template kept inactive, so it never falls or scores by itself. Spawners clone
		// it, which gives the objects named "Enemy(Clone)", and its 0.6 scale is also its tap
		// rectangle.
		Enemy enemy=Sprite("Enemy",null,0,0,0.6f,0.6f,"enemy").gameObject.AddComponent<Enemy>();
		enemy.speed=1;
		enemy.points=10;
		enemy.gameObject.SetActive(false);
		
		// Before UI_Ingame, so that it sees a pause tap while the game still runs.
		GameLogic gameLogic=Add("GameLogic",null,0,0).AddComponent<GameLogic>();
		gameLogic.enabled=false;
		// Enemies start at y 2.6 and fall 1 unit a second, so one reaches the base line at -3.2
		// after 5.8 s.
		gameLogic.spawner=Spawner("EnemySpawner",2.6f,enemy);
		gameLogic.spawner.gameObject.SetActive(false);
		gameLogic.lives=3;
		gameLogic.fails=5;
		gameLogic.time=60;
		gameLogic.winScore=100;
		gameLogic.UI_LayerOffset=10;
		// This sits above the screen's bottom edge at -4, so GameLogic takes the life before
		// Enemy.Update destroys the enemy off screen.
		gameLogic.baseLine=-3.2f;
		
		UI_MainMenu menu=Add("MainMenu",null,0,0).AddComponent<UI_MainMenu>();
		Transform m=menu.transform;
		menu.gameLogic=gameLogic;
		// These spawn at 4.5, above the top edge at 4, so menu enemies fall in from outside the
		// view.
		menu.menuEnemySpawner=Spawner("MenuSpawner",4.5f,enemy);
		menu.record=Text("BestScore",m,0,2.8f,"");
		menu.playButton=Button("Play",m,0,1.8f,2,0.6f,"play");
		menu.musicButton=Switch("MenuMusic",m,-0.6f,-0.5f,"music");
		menu.soundButton=Switch("MenuSound",m,0.6f,-0.5f,"sound");
		menu.exitButton=Button("MenuExit",m,0,-3,2,0.6f,"exit");
		menu.helpWindow=Sprite("HelpWindow",m,0,0,4.8f,8,"help").gameObject;
		menu.helpWindow.AddComponent<UI_HelpWindow>();
		menu.soundManager=soundManager;
		menu.sound_Click=click;
		
		UI_Ingame ui=Add("IngameUI",null,0,0).AddComponent<UI_Ingame>();
		Transform u=ui.transform;
		gameLogic.ui=ui;
		ui.UI_LayerOffset=10;
		ui.overlay=Sprite("Overlay",u,0,0,4.8f,8,"overlay");
		ui.loading=Text("Loading",u,0,0,"LOADING...");
		ui.scoreUI=Text("Score",u,-1.6f,3.6f,"0");
		ui.scoreUI.gameObject.AddComponent<UI_Scaler>();
		ui.timeUI=Text("Time",u,-0.4f,3.6f,"");
		ui.GameOverUI=Text("GameOver",u,0,2.5f,"GAME OVER");
		// The rows are children of the GameOver text, so hiding it hides them too. With y offsets
		// from -0.5 to -2 they sit at world y 2 down to 0.5.
		Transform g=ui.GameOverUI.transform;
		ui.GO_ScoreValue_UI=Row("Score",g,-0.5f);
		ui.GO_LifeBonusValue_UI=Row("LifeBonus",g,-1);
		ui.GO_TimeBonusValue_UI=Row("TimeBonus",g,-1.5f);
		ui.GO_TotalScoreValue_UI=Row("Total",g,-2);
		ui.recordText=Text("NewRecord",u,0,3,"").gameObject.AddComponent<Simple3DTextAnimator>();
		ui.recordText.gameObject.SetActive(false);
		ui.failsUI=Bar("Misses",u,2.1f,"miss");
		ui.lifesUI=Bar("Lives",u,-2.1f,"life");
		ui.lifesUI.maxValue=gameLogic.lives;
		ui.lifesUI.gameObject.AddComponent<UI_Scaler>();
		ui.pauseButton=Button("Pause",u,0.9f,3.6f,0.6f,0.6f,"pause");
		ui.resumeButton=Button("Resume",u,0,1,2,0.6f,"resume");
		ui.restartButton=Button("Restart",u,0,0,2,0.6f,"restart");
		ui.musicButton=Switch("PauseMusic",u,-0.6f,-1,"music");
		ui.soundButton=Switch("PauseSound",u,0.6f,-1,"sound");
		ui.exitButton=Button("PauseExit",u,0,-2,1,0.5f,"exit");
		ui.soundManager=soundManager;
		ui.sound_Record=new AudioClip("record");
		ui.sound_Lose=new AudioClip("lose");
		ui.sound_Win=new AudioClip("win");
		ui.sound_Click=click;
		// Unparented and inactive, it serves as the prefab that the end window clones into its
		// share button.
		ui.facebookPrefab=Sprite("FacebookGO",null,0,-1,1.6f,0.6f,"share").gameObject;
		ui.facebookPrefab.AddComponent<FacebookShare>();
		ui.facebookPrefab.SetActive(false);
		
		// Both menus' switches share one array, so a tap on either swaps the icons on both.
		soundManager.musicButtons=new UI_Button[]{menu.musicButton,ui.musicButton};
		soundManager.soundButtons=new UI_Button[]{menu.soundButton,ui.soundButton};
	}
	
	static GameObject Add(string name,Transform parent,float x,float y)
	{
		// The parent is set before the position, so x and y are relative to the parent.
		GameObject gameObject=new GameObject(name);
		gameObject.transform.parent=parent;
		gameObject.transform.localPosition=new Vector3(x,y,0);
		return gameObject;
	}
	
	static MeshRenderer Sprite(string name,Transform parent,float x,float y,float width,float height,string texture)
	{
		MeshRenderer renderer=Add(name,parent,x,y).AddComponent<MeshRenderer>();
		renderer.transform.localScale=new Vector3(width,height,1);
		renderer.material.mainTexture=new Texture(texture);
		return renderer;
	}
	
	static TextMesh Text(string name,Transform parent,float x,float y,string text)
	{
		TextMesh textMesh=Add(name,parent,x,y).AddComponent<TextMesh>();
		textMesh.text=text;
		return textMesh;
	}
	
	/// <summary>
	/// An end window row with its value text, left empty until SetStats fills it.
	/// </summary>
	static TextMesh Row(string name,Transform gameOver,float y)
	{
		// For a name such as "Score" this makes ScoreRow holding ScoreValue, the names the tests
		// look up.
		return Text(name+"Value",Add(name+"Row",gameOver,0,y).transform,0,0,"");
	}
	
	static UI_Button Button(string name,Transform parent,float x,float y,float width,float height,string texture)
	{
		UI_Button button=Sprite(name,parent,x,y,width,height,texture).gameObject.AddComponent<UI_Button>();
		button.gameObject.AddComponent<UI_Scaler>();
		return button;
	}
	
	static UI_Button Switch(string name,Transform parent,float x,float y,string role)
	{
		UI_Button button=Button(name,parent,x,y,0.8f,0.8f,role+"_on");
		button.otherTexture=new Texture(role+"_off");
		return button;
	}
	
	/// <summary>
	/// A tiled bar of 0.3 unit icons near the top; it starts at value 1, its one-unit scale.
	/// </summary>
	static UI_ProgressBar Bar(string name,Transform parent,float x,string texture)
	{
		UI_ProgressBar bar=Sprite(name,parent,x,3.1f,0.3f,0.3f,texture).gameObject.AddComponent<UI_ProgressBar>();
		bar.currentValue=1;
		return bar;
	}
	
	static EnemySpawner Spawner(string name,float y,Enemy enemy)
	{
		EnemySpawner spawner=Add(name,null,0,y).AddComponent<EnemySpawner>();
		spawner.enemyPrefab=enemy.gameObject;
		spawner.interval=1.5f;
		// x is drawn from -2 to 2, inside the screen's half width of 2.4.
		spawner.width=4;
		return spawner;
	}
}
