/*
 * Listens for Android Twitter posting results. A successful post hires sellsword -7 unless it is
 * already hired; if no room is left, a max-units notice and sound play instead. A failed post
 * shows a short toast in Korean or English.
 */
using UnityEngine;

public class csTwitter : MonoBehaviour
{
	void Start()
	{
		SA_Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction += OnPostingCompleteAction;
		SA_Singleton<AndroidTwitterManager>.Instance.Init();
	}

	/// <summary>
	/// Unsubscribes so the singleton no longer calls into this destroyed object.
	/// </summary>
	void OnDestroy()
	{
		SA_Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction -= OnPostingCompleteAction;
	}

	void OnTwitterInitedAction( TWResult result )
	{
		if( result.IsSucceeded )
		{
			OnAuth();
		}
	}

	void OnAuthCompleteAction( TWResult result )
	{
		if( result.IsSucceeded )
		{
			OnAuth();
		}
	}

	void OnAuth()
	{
	}

	void OnPostingCompleteAction( TWResult result )
	{
		if( result.IsSucceeded )
		{
			const int id = -7;
			if( !csSellsword.Inst.GetHired( id ) )
			{
				if( csMercManager.Inst.NoMoreRoom() )
				{
					csLobbyManager.Inst.SetInfoLabel( StringUID.MAXUNIT );
					csLobbyManager.Inst.UnavailableSound();
				}
				else csSellsword.Inst.HireSellsword( id );
			}
		}
		else
		{
			switch( Linguist.Inst.currentLanguage )
			{
			case LanguageUID.KOREAN:
				AndroidToast.ShowToastNotification( "트윗하지 못 했습니다.", 1 );
				break;
			default:
				AndroidToast.ShowToastNotification( "Oops, post failed, something was wrong", 1 );
				break;
			}
		}
	}
}
