using UnityEngine;

public class csCoin : MonoBehaviour {

    private GameObject go;
    public tk2dSpriteAnimator anim;

    public csCoin()
    {
    }

    private void Awake() {
        go = base.gameObject;
    }

    private void OnEnable() {
        // Runs on every enable, so a reused coin flies again; desti stays zero until
        // csCoinDestination's Start has run.
        LeanTween.moveLocal(go, csCoinDestination.desti, 1f).setOnComplete(new System.Action(End));
    }

    private void End() {
        base.gameObject.SetActive(false);
    }

    private void SetAnim(string str) {

        anim.Play(str);
    }


}
