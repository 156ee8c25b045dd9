using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The player's saved values. A new game holds four knights, the first three deployed, and one ring.
/// </summary>
public class csData : MonoBehaviour
{
	public static csData Inst;
	public int MaxChar = 8;
	public int Gold;
	public int Gem;
	public int Stage;
	// Knight ids in the four deploy slots; 0 is an empty slot.
	public int[] Locs = new int[]{ 1, 2, 0, 3 };
	Dictionary<string, string> values = new Dictionary<string, string>();

	void Awake()
	{
		Inst = this;
		for( int id = 1 ; id <= 4 ; ++id ) NewChara( id );
		Set( csWords.ITEM + 0, 1 );
	}

	/// <summary>
	/// Knight id joins as a new knight: class 0, level 1, one star, a level 1 weapon.
	/// </summary>
	public void NewChara( int id )
	{
		Set( csWords.TRUE_ID + id, 1 );
		Set( csWords.CLASS + id, 0 );
		Set( csWords.LEVEL + id, 1 );
		Set( csWords.CHARA_STAR + id, 1 );
		Set( csWords.HP + id, 55f );
		Set( csWords.ATK + id, 10f );
		Set( csWords.DEF + id, 3f );
		Set( csWords.LCK + id, 5f );
		Set( csWords.WEAPON_LEVEL + id, 1 );
		Set( csWords.WEAPON_STAR + id, 1 );
	}

	public bool Owned( int id )
	{
		return GetInt( csWords.TRUE_ID + id ) == 1;
	}

	public void DiscoverSkill( int uid )
	{
		Set( csWords.SKILL_DISCV + uid, 1 );
	}

	public void Set( string key, int val )
	{
		values[ key ] = val.ToString( CultureInfo.InvariantCulture );
	}

	public void Set( string key, float val )
	{
		values[ key ] = val.ToString( CultureInfo.InvariantCulture );
	}

	public void Set( string key, string val )
	{
		values[ key ] = val;
	}

	public string GetString( string key )
	{
		string val;
		return values.TryGetValue( key, out val ) ? val : string.Empty;
	}

	public int GetInt( string key )
	{
		return (int)GetFloat( key );
	}

	public float GetFloat( string key )
	{
		float val;
		float.TryParse( GetString( key ), NumberStyles.Float, CultureInfo.InvariantCulture, out val );
		return val;
	}
}
