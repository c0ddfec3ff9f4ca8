using UnityEngine;

/// <summary>
/// Takes "Scale" and "SetScalerActive": a short pulse that enlarges the object and eases it back,
/// on unscaled time so that it also plays while paused.
/// </summary>
[System.Serializable]
public class UI_Scaler : MonoBehaviour
{
	public float pulseScale=1.3f;
	public float pulseTime=0.3f;
	
	private bool scalerActive=true;
	private float timeLeft=0;
	private Vector3 normalScale;
	
	public void Scale()
	{
		if(!scalerActive)
			return;
		if(timeLeft<=0)
			normalScale=transform.localScale;
		timeLeft=pulseTime;
	}
	
	public void SetScalerActive(bool active)
	{
		scalerActive=active;
	}
	
	public void Update()
	{
		if(timeLeft<=0)
			return;
		timeLeft-=Time.unscaledDeltaTime;
		transform.localScale=normalScale*(1+(pulseScale-1)*System.Math.Max(timeLeft,0)/pulseTime);
	}
}
