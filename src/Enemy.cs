using UnityEngine;

/// <summary>
/// Falls at its speed of game time and is removed once below the screen; GameLogic takes its
/// points when it is tapped.
/// </summary>
[System.Serializable]
public class Enemy : UI_Button
{
	public float speed;
	public int points;
	
	public void Update()
	{
		Vector3 position=transform.localPosition;
		position.y-=speed*Time.deltaTime;
		transform.localPosition=position;
		if(transform.position.y<Camera.main.ScreenToWorldPoint(Vector3.zero).y)
			Destroy(gameObject);
	}
}
