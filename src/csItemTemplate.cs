using UnityEngine;

/// <summary>
/// One held item in the item list.
/// </summary>
public class csItemTemplate : MonoBehaviour
{
	public int kind;
}
