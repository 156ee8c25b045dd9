using UnityEngine;

/// <summary>
/// One owned knight in the deploy box.
/// </summary>
public class csDeployTemplate : MonoBehaviour
{
	public GameObject highlightGo;
}
