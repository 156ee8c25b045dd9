using UnityEngine;

public enum LanguageUID { KOREAN, ENGLISH }

public enum StringUID { MAXUNIT }

/// <summary>
/// The game's language, from the device's: Korean gives KOREAN, any other ENGLISH.
/// </summary>
public class Linguist : MonoBehaviour
{
	public static Linguist Inst;
	public LanguageUID currentLanguage;
	// One row per StringUID, one column per LanguageUID.
	static readonly string[,] texts = { { "더 이상 용사를 고용할 수 없습니다.", "You cannot hire any more knights." } };

	void Awake()
	{
		Inst = this;
		currentLanguage = Application.systemLanguage == SystemLanguage.Korean ? LanguageUID.KOREAN : LanguageUID.ENGLISH;
	}

	public string Get( StringUID uid )
	{
		return texts[ (int)uid, (int)currentLanguage ];
	}
}
