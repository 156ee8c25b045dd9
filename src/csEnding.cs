/*
 * Waits until chara is to the right of this object in x, then zeroes this object's local rotation
 * once.
 */
using UnityEngine;

/// <summary>
/// エンディング関係の挙動.
/// </summary>
public class csEnding : MonoBehaviour
{
    public Transform chara;
    private Transform meTf;
    private bool look;

    void Start()
    {
        this.meTf = this.transform;
    }
    void Update()
    {
        if (this.look)
        {
            return;
        }

        if (this.chara.position.x > this.meTf.position.x)
        {
            this.look = true;
            // Zero Euler angles give the identity rotation.
            this.meTf.localEulerAngles = Vector3.zero;
        }
    }
}
