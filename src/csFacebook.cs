using UnityEngine;

/// <summary>
/// Facebookボタンに付いている.
/// </summary>
public class csFacebook : MonoBehaviour
{
}
