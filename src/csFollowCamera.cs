/*
 * Each frame, eases this object toward the target's position plus a fixed offset, and leaves it
 * still while no target is set.
 */
using UnityEngine;

/// <summary>
/// カメラの追従挙動.
/// </summary>
public class csFollowCamera : MonoBehaviour
{
    public Transform target;
    private Transform camTf;
    public float dampTime = 1;
    private Vector3 velocity = Vector3.zero;
    private readonly Vector3 offset = new Vector3(1, -3, -10);
    
    void Awake()
    {
        this.camTf = this.transform;
    }
    void Update()
    {
        if (this.target)
        {
            Vector3 destination = this.target.position + this.offset;
            // velocity persists between frames so the motion stays smooth.
            this.camTf.position = Vector3.SmoothDamp(this.camTf.position, destination, ref this.velocity, this.dampTime);
        }
    }
}
