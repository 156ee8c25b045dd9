using UnityEngine;

/// <summary>
/// Forwards events to Google Analytics through the Android Native plugin.
/// </summary>
public class csAnalysis : MonoBehaviour
{
    private static csAnalysis inst;
    public static csAnalysis Inst
    {
        get { return csAnalysis.inst; }
    }
	
	/// <summary>
	/// The last instance to wake replaces the static reference, and Inst stays null until some
	/// instance has run Awake.
	/// </summary>
	void Awake(){
		csAnalysis.inst = this;
        SA_Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();
    }

    /// <summary>
    /// This method is used to send the event data to Google Analytics server.
    /// </summary>
    /// <param name='category'>Category.</param>
    /// <param name='action'>Action.</param>
    /// <param name='label'>Label.</param>
    public void SendEvent(string category, string action, string label)
    {
        SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent(category, action, label);
    }

    /// <summary>
    /// This method is used to send the event data to Google Analytics server.
    /// </summary>
    /// <param name='category'>Category.</param>
    /// <param name='action'>Action.</param>
    /// <param name='label'>Label.</param>
    /// <param name='value'>Label value</param>
    public void SendEvent(string category, string action, string label, long value)
    {
        SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent(category, action, label, value);
    }

    /// <summary>
    /// This method is used to send the event data to Google Analytics server.
    /// </summary>
    /// <param name='category'>Category.</param>
    /// <param name='action'>Action.</param>
    /// <param name='label'>Label.</param>
    /// <param name='key'>Key.</param>
    /// <param name='val'>Value.</param>
    public void SendEvent(string category, string action, string label, string key, string val)
    {
        SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent(category, action, label,key,val);
    }

    /// <summary>
    /// This method is used to send the event data to Google Analytics server.
    /// </summary>
    /// <param name='category'>Category.</param>
    /// <param name='action'>Action.</param>
    /// <param name='label'>Label.</param>
    /// <param name='value'>Value.</param>
    /// <param name='key'>Key.</param>
    /// <param name='val'>Value.</param>
    public void SendEvent(string category, string action, string label, long value, string key, string val)
    {
        SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent(category, action, label, value, key, val);
    }
}
