/*
 * Switches the attached UIRoot to constrained scaling on mobile devices at wake-up.
 */
using UnityEngine;

public class csUIRootModifier : MonoBehaviour
{
	void Awake()
	{
		UIRoot instUIRoot = GetComponent<UIRoot>();
		instUIRoot.scalingStyle = UIRoot.Scaling.ConstrainedOnMobiles;
	}

	void Update()
	{
	}
}
