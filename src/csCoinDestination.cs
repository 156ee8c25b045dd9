using UnityEngine;

public class csCoinDestination : MonoBehaviour
{

    public static Vector3 desti;
    public csCoinDestination()
    {
    }

    private void Start() {

        Transform _transform = base.transform;
        Vector3 _vector3 = Vector3.zero;
        // Viewport coordinates are shared by both cameras, so the counter's interface spot maps to
        // the same screen spot in the world.
        _vector3 = UICamera.mainCamera.WorldToViewportPoint(_transform.position);
        _vector3 = Camera.main.ViewportToWorldPoint(_vector3);
        _vector3.z = 0.0f;
        desti = _vector3;
    }
}
