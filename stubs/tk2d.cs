// Stand-in for tk2d's sprite animator, a package that no registry serves: Play keeps the clip playing.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string CurrentClip;

	public void Play( string name )
	{
		CurrentClip = name;
		Debug.Log( gameObject.name + " plays " + name );
	}
}
