// Stand-in for NGUI, a UI package that no registry serves: labels, sprites, the UI root and the UI
// camera, holding what the game sets on them.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, ConstrainedOnMobiles }
	public Scaling scalingStyle;
}

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// The camera on the scene's UICamera object.
	/// </summary>
	public static Camera mainCamera
	{
		get
		{
			UICamera ui = (UICamera)Object.FindObjectOfType( typeof( UICamera ) );
			return ui ? ui.GetComponent<Camera>() : null;
		}
	}
}
