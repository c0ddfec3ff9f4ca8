using UnityEngine;

/// <summary>
/// The end window's share button: a tap posts a random quote with the level's score.
/// </summary>
[System.Serializable]
public class FacebookShare : UI_Button
{
	public void Update()
	{
		if(IsTapped()){
			string quote=GameConstants.facebookQuotes[Random.Range(0,GameConstants.facebookQuotes.Length)];
			Facebook.Post(quote+" My score: "+PlayerPrefs.GetInt("ThisLevelScore"));
		}
	}
	
	public void DestroyFacebook()
	{
		Destroy(gameObject);
	}
}
