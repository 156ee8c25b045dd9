/*
 * Holds two static fields shared across the app, starting at -1 and true.
 */
using UnityEngine;

public class csApp42 : MonoBehaviour 
{
	public static 	int		updateCode = -1; 
	public static	bool	isCheckComplete = true; 
}
