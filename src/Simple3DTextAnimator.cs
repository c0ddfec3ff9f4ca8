using UnityEngine;

/// <summary>
/// Shows a message on its TextMesh for a few seconds of play.
/// </summary>
[System.Serializable]
public class Simple3DTextAnimator : MonoBehaviour
{
	public float showTime=2;
	
	private float timeLeft;
	
	public void Show(string message)
	{
		((TextMesh)GetComponent(typeof(TextMesh))).text=message;
		timeLeft=showTime;
		gameObject.SetActive(true);
	}
	
	public void Update()
	{
		timeLeft-=Time.deltaTime;
		if(timeLeft<=0)
			gameObject.SetActive(false);
	}
}
