/*
 * Draws an integer value as a bar whose width is that many copies of its starting width, growing
 * rightward from a fixed left edge.
 */
using UnityEngine;

[System.Serializable]
public class UI_ProgressBar : MonoBehaviour
{
	public int currentValue;
	public int maxValue;
	public bool tiled=true;
	
	private MeshRenderer meshRenderer;
	
	private Vector3 initialScale;
	private Vector3 initialPosition;
	private Vector2 initialTextureScale;
	
	
	public void Start(){
		
		meshRenderer= (MeshRenderer) (gameObject.GetComponent(typeof(MeshRenderer)));
		
		initialScale = transform.localScale;
		initialPosition = transform.localPosition;
		initialTextureScale = meshRenderer.material.mainTextureScale;
		
		
		// SetValue skips the value the bar already holds, so the configured one is drawn from none.
		int configuredValue=currentValue;
		currentValue=-1;
		SetValue(configuredValue);
		currentValue=configuredValue;
	}
	public void SetInitialPosition(Vector3 newInitialPosition)
	{
		initialPosition=newInitialPosition;
	}
	
	public void SetValue(int newValue){
		
		// Values above maxValue, or equal to the current value, are ignored.
		if(newValue>maxValue){
			return;
		}
			
		if(currentValue == newValue){
			return;
		}
		
		currentValue=newValue;
		
		Vector2 textureScale = meshRenderer.material.mainTextureScale;
		// Tiled bars repeat the texture once per unit instead of stretching it.
		if(tiled){
			textureScale.x = (initialTextureScale.x*currentValue);
		}else{
			textureScale.x = (initialTextureScale.x);
		}
		meshRenderer.material.mainTextureScale = textureScale;
		
		Vector3 scale = transform.localScale;
		scale.x =(currentValue*initialScale.x);
		transform.localScale = scale;
		Vector3 position = transform.localPosition;
		// The left edge stays at initialPosition.x minus half the starting width: a start width of
		// 1 at x 0 and a value of 3 give width 3 at x 1.
		position.x = initialPosition.x - (initialScale.x/2) + (transform.localScale.x/2);
		transform.localPosition = position;
	}
}
