using UnityEngine;

/// <summary>
/// The level's rules: taps on enemies score, other taps are misses, enemies at the base line cost
/// a life, and the clock runs down until the level is won or lost.
/// </summary>
[System.Serializable]
public class GameLogic : MonoBehaviour
{
	public UI_Ingame ui;
	public EnemySpawner spawner;
	
	public int lives;
	/// <summary>
	/// Misses allowed; 0 or less allows any number.
	/// </summary>
	public int fails;
	/// <summary>
	/// Level time in seconds; 0 or less has no clock.
	/// </summary>
	public int time;
	public int winScore;
	public float UI_LayerOffset;
	public float baseLine;
	
	private GameStates state=GameStates.Ingame;
	private int score=0;
	private int misses=0;
	private float timeLeft;
	
	public void Start()
	{
		timeLeft=time;
		ui.SetInitStats(0,fails,time,lives);
		spawner.gameObject.SetActive(true);
	}
	
	public void Update()
	{
		if(state!=GameStates.Ingame || Time.timeScale==0)
			return;
		
		if(Input.GetMouseButtonUp(0)){
			Vector3 mouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,UI_LayerOffset));
			Enemy tapped=null;
			foreach(Enemy enemy in spawner.GetComponentsInChildren(typeof(Enemy)))
				if(enemy.IsPressed(mouse))
					tapped=enemy;
			if(tapped){
				score+=tapped.points;
				Destroy(tapped.gameObject);
			}else if(!ui.pauseButton.IsPressed(mouse)){
				// The pause tap is left to UI_Ingame, which comes after this script in the scene.
				misses++;
			}
		}
		
		foreach(Enemy enemy in spawner.GetComponentsInChildren(typeof(Enemy))){
			if(enemy.transform.position.y<=baseLine){
				Destroy(enemy.gameObject);
				lives--;
			}
		}
		
		int secondsLeft=0;
		if(time>0){
			timeLeft-=Time.deltaTime;
			secondsLeft=(int)System.Math.Ceiling(timeLeft);
		}
		ui.SetStats(score,misses,secondsLeft,lives);
		
		if(lives<=0 || (fails>0 && misses>=fails) || (time>0 && secondsLeft<=0))
			state=GameStates.Lose;
		else if(score>=winScore)
			state=GameStates.Win;
		if(state!=GameStates.Ingame)
			ui.ShowEndWindow(state==GameStates.Win);
	}
}
