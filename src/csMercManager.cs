using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The merc box and its info box: the owned knights, the cached one's values, levelling up.
/// </summary>
public class csMercManager : MonoBehaviour
{
	public static csMercManager Inst;
	[System.Serializable]
	public class Transformer
	{
		public GameObject Box;
	}
	public Transformer TransformerBox = new Transformer();
	public csMercTemplate CasheMrcTmplt;
	public GameObject CharaInfoBox;
	public GameObject charaView;
	public GameObject weaponView;
	public UILabel levelLbl;
	public UILabel classLbl;
	public UILabel starLbl;
	public UISprite weaponSpr;
	public UILabel weaponLvLbl;
	public UILabel weaponStarLbl;
	public UILabel unitCostLbl;
	public UILabel weaponCostLbl;
	public UILabel traitLbl;
	public UILabel[] statLbls = new UILabel[ 6 ];
	public UILabel[] resultLbls = new UILabel[ 4 ];
	List<csMercTemplate> tmplts = new List<csMercTemplate>();
	static readonly string[] grades = { "normal", "good", "perfect" };

	void Awake()
	{
		Inst = this;
	}

	/// <summary>
	/// One template per owned knight, in id order, under MercBox.
	/// </summary>
	public void ArrangeCharaInMrcBox()
	{
		int n = 0;
		for( int id = 1 ; id <= csData.Inst.MaxChar ; ++id )
		{
			if( !csData.Inst.Owned( id ) ) continue;
			if( n == tmplts.Count )
			{
				GameObject go = new GameObject( "Merc" );
				go.transform.parent = csLobbyManager.Inst.MercBox.transform;
				tmplts.Add( go.AddComponent<csMercTemplate>() );
			}
			tmplts[ n++ ].Load( id );
		}
	}

	public bool NoMoreRoom()
	{
		int num = 0;
		for( int id = 1 ; id <= csData.Inst.MaxChar ; ++id )
		{
			if( csData.Inst.Owned( id ) ) ++num;
		}
		return num >= csData.Inst.MaxChar;
	}

	public void SetCashe( csMercTemplate tmplt )
	{
		CasheMrcTmplt = tmplt;
	}

	/// <summary>
	/// Gold for the next level: 90 at level 1, then 10 more a level.
	/// </summary>
	static int LevelUpCost( int level )
	{
		return 80 + level * 10;
	}

	/// <summary>
	/// Levels the cached knight up for its cost: HP, ATK and DEF each rise by 2, 4 or 6 percent. A
	/// knight at its star's top level (5 a star) opens the evolve box instead.
	/// </summary>
	public void Promote()
	{
		csMercTemplate tmplt = CasheMrcTmplt;
		int id = tmplt.GetID();
		if( tmplt.GetLevel() >= tmplt.GetStar() * 5 )
		{
			TransformerBox.Box.SetActive( true );
			return;
		}
		int cost = LevelUpCost( tmplt.GetLevel() );
		if( csData.Inst.Gold < cost )
		{
			csLobbyManager.Inst.UnavailableSound();
			return;
		}
		csData.Inst.Gold -= cost;
		csLobbyManager.Inst.GoldUpdate();
		// The template's own stat array is raised in place.
		float[] stats = tmplt.GetCharaStat();
		for( int i = 0 ; i < 3 ; ++i )
		{
			int grade = Random.Range( 1, 4 );
			stats[ i ] *= 1f + grade * 0.02f;
			SetResultLabel( i, grade == 3 ? Color.yellow : Color.white, grades[ grade - 1 ] );
		}
		tmplt.SetLevel( tmplt.GetLevel() + 1 );
		tmplt.SetDisplay();
		csData.Inst.Set( csWords.LEVEL + id, tmplt.GetLevel() );
		csData.Inst.Set( csWords.HP + id, stats[ 0 ] );
		csData.Inst.Set( csWords.ATK + id, stats[ 1 ] );
		csData.Inst.Set( csWords.DEF + id, stats[ 2 ] );
		SetLevel( tmplt.GetLevel() );
		float[] shown = tmplt.GetDisplayedStats();
		SetStat( shown[0], shown[1], shown[2], shown[3], shown[4], shown[5] );
		SetUnitCost( LevelUpCost( tmplt.GetLevel() ) );
		StartCoroutine( "ResultLblStoper" );
	}

	IEnumerator ResultLblStoper()
	{
		// The results stay up for about a second.
		for( float t = 0f ; t < 1f ; t += Time.deltaTime ) yield return null;
		foreach( UILabel lbl in resultLbls ) lbl.text = string.Empty;
	}

	/// <summary>
	/// Switches the info box between the knight and its weapon.
	/// </summary>
	public void StanceChangeBtn()
	{
		bool toWeapon = charaView.activeSelf;
		charaView.SetActive( !toWeapon );
		weaponView.SetActive( toWeapon );
	}

	public void SetLevel( int level ) { levelLbl.text = "Lv " + level; }
	public void SetClass( int cls ) { classLbl.text = cls.ToString(); }
	public void SetStar( int star ) { starLbl.text = new string( '*', star ); }
	public void SetWeaponSprite( string sprite ) { weaponSpr.spriteName = sprite; }
	public void SetWeaponLevel( int level ) { weaponLvLbl.text = "Lv " + level; }
	public void SetWeaponStar( int star ) { weaponStarLbl.text = new string( '*', star ); }
	public void SetUnitCost( int cost ) { unitCostLbl.text = cost.ToString(); }
	public void SetWeaponCost( int cost ) { weaponCostLbl.text = cost.ToString(); }
	public void SetTraitString( string[] traits ) { traitLbl.text = string.Join( "\n", traits ); }

	public void SetStat( float hp, float atk, float def, float lck, float weaponAtk, float weaponDef )
	{
		float[] stats = { hp, atk, def, lck, weaponAtk, weaponDef };
		for( int i = 0 ; i < 6 ; ++i ) statLbls[ i ].text = stats[ i ].ToString( "0.##" );
	}

	public void SetResultLabel( int index, Color color, string result )
	{
		resultLbls[ index ].text = result;
		resultLbls[ index ].color = color;
	}
}
