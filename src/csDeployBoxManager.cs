using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The deploy box, which Ready opens: the owned knights, the four slots and the start of the battle.
/// </summary>
public class csDeployBoxManager : MonoBehaviour
{
	public static csDeployBoxManager Inst;
	public GameObject HighlightBox;
	public UISprite[] iconSprs = new UISprite[ 4 ];
	List<csDeployTemplate> tmplts = new List<csDeployTemplate>();

	void Awake()
	{
		Inst = this;
	}

	/// <summary>
	/// Each opening lists the owned knights and shows the class of the knight in each slot.
	/// </summary>
	void OnEnable()
	{
		// Owned ids run from 1 with no gap, since a new knight takes the first free one.
		for( int id = tmplts.Count + 1 ; csData.Inst.Owned( id ) ; ++id )
		{
			csDeployTemplate tmplt = new GameObject( "Deploy" + id ).AddComponent<csDeployTemplate>();
			tmplt.transform.parent = transform;
			tmplt.highlightGo = new GameObject( "Highlight" );
			tmplt.highlightGo.transform.parent = tmplt.transform;
			tmplt.highlightGo.SetActive( false );
			tmplts.Add( tmplt );
		}
		for( int i = 0 ; i < iconSprs.Length ; ++i )
		{
			int id = csData.Inst.Locs[ i ];
			iconSprs[ i ].spriteName = id == 0 ? "empty" : "ch_" + csData.Inst.GetInt( csWords.CLASS + id );
		}
	}

	/// <summary>
	/// Goes to the battle of csData's stage once all four slots hold a knight.
	/// </summary>
	public void StartBtn()
	{
		if( System.Array.IndexOf( csData.Inst.Locs, 0 ) >= 0 )
		{
			csLobbyManager.Inst.UnavailableSound();
			return;
		}
		Application.LoadLevel( "Stage" + csData.Inst.Stage );
	}
}
