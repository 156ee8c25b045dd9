using UnityEngine;

/// <summary>
/// The app's settings and the trait table. Trait id 1 to 35 raises stat ( id - 1 ) % 4 (HP, ATK, DEF,
/// LCK) by 2% for each tier ( id - 1 ) / 4 + 1.
/// </summary>
public class csInfo : MonoBehaviour
{
	public static csInfo Inst;
	public string PKGName = "com.example.knights";
	static readonly string[][] statNames = { new[]{ "체력", "공격력", "방어력", "행운" }, new[]{ "HP", "ATK", "DEF", "LCK" } };

	void Awake()
	{
		Inst = this;
	}

	public static int TraitStat( int id )
	{
		return ( id - 1 ) % 4;
	}

	public static int TraitBonus( int id )
	{
		return ( ( id - 1 ) / 4 + 1 ) * 2;
	}

	public string[] GetTraitString( string[] ids )
	{
		string[] names = statNames[ (int)Linguist.Inst.currentLanguage ];
		return System.Array.ConvertAll( ids, s => names[ TraitStat( int.Parse( s ) ) ] + " +" + TraitBonus( int.Parse( s ) ) + "%" );
	}
}
