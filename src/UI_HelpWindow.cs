using UnityEngine;

/// <summary>
/// Destroys itself when tapped; UI_MainMenu then starts the level.
/// </summary>
[System.Serializable]
public class UI_HelpWindow : UI_Button
{
	public void Update()
	{
		if(IsTapped())
			Destroy(gameObject);
	}
}
