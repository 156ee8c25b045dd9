/*
 * Enabling a coin tweens it for one second toward the shared destination, then deactivates it
 * again.
 */
using UnityEngine;

public class csCoin : MonoBehaviour {

    private GameObject go;
    public tk2dSpriteAnimator anim;

    private void Awake() {
        // Cached so each OnEnable can pass it to the tween.
        go = gameObject;
    }

    private void OnEnable() {
        LeanTween.moveLocal(go, csCoinDestination.desti, 1f).setOnComplete(End);
    }

    private void End() {
        gameObject.SetActive(false);
    }

    private void SetAnim(string str) {

        anim.Play(str);
    }


}
