using UnityEngine;

/// <summary>
/// While active, makes an enemy as its child every interval of game time, at a random x across
/// its width.
/// </summary>
[System.Serializable]
public class EnemySpawner : MonoBehaviour
{
	public GameObject enemyPrefab;
	public float interval;
	public float width;
	
	private float timer=0;
	
	public void Update()
	{
		timer+=Time.deltaTime;
		if(timer<interval)
			return;
		timer-=interval;
		GameObject enemy=(GameObject)Instantiate(enemyPrefab);
		enemy.transform.parent=transform;
		enemy.transform.localPosition=new Vector3(Random.Range(-width/2,width/2),0,0);
	}
}
