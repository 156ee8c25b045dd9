/*
 * Keeps one Android Plus button linking to this app's market page, reachable through the static
 * Inst that Awake sets. Create builds the button at the upper right on its first call and only
 * shows it on later calls. ShowBtn and HideBtn use PlusButton directly, so Create must have run
 * first.
 */
using UnityEngine;

public class csGooglePlusButton : MonoBehaviour
{
    private AN_PlusButton PlusButton;
    private static csGooglePlusButton inst;
    public static csGooglePlusButton Inst {
        get { return inst; }
    }

    void Awake() 
    {
        inst = this;
    }

    public void Create()
    {
        if (this.PlusButton != null)
        {
            this.ShowBtn();
            return;
        }

        string link = "https://market.android.com/details?id=" + csInfo.Inst.PKGName;
        this.PlusButton = new AN_PlusButton(link, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_NONE);
        this.PlusButton.SetGravity(TextAnchor.UpperRight);
    }

    public void ShowBtn() 
    {
        // The IsShowed check means Show is only called while the button is hidden.
        if (!this.PlusButton.IsShowed)
        {
            this.PlusButton.Show();
        }
    }

    public void HideBtn() 
    {
        if (this.PlusButton.IsShowed)
        {
            this.PlusButton.Hide();
        }
    }
}
