using UnityEngine;

/// <summary>
/// A tappable quad: its rectangle is its position ± half its world scale.
/// </summary>
[System.Serializable]
public class UI_Button : MonoBehaviour
{
	/// <summary>
	/// Exchanged with the shown texture by SwapTextures, e.g. a switch's "off" icon.
	/// </summary>
	public Texture otherTexture;
	
	public MeshRenderer GetMeshRenderer()
	{
		return (MeshRenderer)GetComponent(typeof(MeshRenderer));
	}
	
	/// <summary>
	/// A hidden button, inactive or with its renderer off, never answers.
	/// </summary>
	public bool IsPressed(Vector3 point)
	{
		Vector3 position=transform.position;
		Vector3 size=transform.lossyScale;
		return gameObject.activeInHierarchy && GetMeshRenderer().enabled
			&& System.Math.Abs(point.x-position.x)<=size.x/2 && System.Math.Abs(point.y-position.y)<=size.y/2;
	}
	
	public bool IsTapped()
	{
		return Input.GetMouseButtonUp(0) && IsPressed(Camera.main.ScreenToWorldPoint(Input.mousePosition));
	}
	
	public void SwapTextures()
	{
		Material material=GetMeshRenderer().material;
		Texture shown=material.mainTexture;
		material.mainTexture=otherTexture;
		otherTexture=shown;
	}
}
