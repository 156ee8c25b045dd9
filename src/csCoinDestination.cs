/*
 * Publishes one shared coin target, set once at Start from this object's position.
 */
using UnityEngine;

public class csCoinDestination : MonoBehaviour
{

    public static Vector3 desti;

    private void Start() {

        // Going through viewport coordinates keeps the same on-screen spot across the UI and main
        // cameras.
        Vector3 point = UICamera.mainCamera.WorldToViewportPoint(transform.position);
        point = Camera.main.ViewportToWorldPoint(point);
        point.z = 0.0f;
        desti = point;
    }
}
