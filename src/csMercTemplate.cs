/*
 * Holds one knight's values for the merc box. Load copies the knight's level, class, stars, weapon
 * values, four base stats and trait ids from csData, reading keys that end in the knight's id, and
 * then SetDisplay derives the six shown values. GetCharaStat and GetDisplayedStats return the
 * arrays themselves rather than copies. That is how csMercManager.Promote raises the base stats in
 * place, and it must call SetDisplay again before it reads the displayed values.
 */
using UnityEngine;

/// <summary>
/// One knight in the merc box, loaded from csData by id. Its six displayed values are HP, ATK, DEF and
/// LCK with their traits, then the weapon's attack and defence.
/// </summary>
public class csMercTemplate : MonoBehaviour
{
	int id;
	int level;
	int cls;
	int star;
	int weaponLevel;
	int weaponStar;
	float[] stats = new float[ 4 ];
	int[] traits = new int[ 0 ];
	float[] displayed = new float[ 6 ];

	public void Load( int _id )
	{
		id = _id;
		level = csData.Inst.GetInt( csWords.LEVEL + id );
		cls = csData.Inst.GetInt( csWords.CLASS + id );
		star = csData.Inst.GetInt( csWords.CHARA_STAR + id );
		weaponLevel = csData.Inst.GetInt( csWords.WEAPON_LEVEL + id );
		weaponStar = csData.Inst.GetInt( csWords.WEAPON_STAR + id );
		SetCharaStat( csData.Inst.GetFloat( csWords.HP + id ), csData.Inst.GetFloat( csWords.ATK + id ), csData.Inst.GetFloat( csWords.DEF + id ), csData.Inst.GetFloat( csWords.LCK + id ) );
		SetTraits();
		SetDisplay();
	}

	public int GetID() { return id; }
	public int GetLevel() { return level; }
	public int GetClass() { return cls; }
	public int GetStar() { return star; }
	public string GetWeaponSprite() { return "weapon_" + cls; }
	public int GetWeaponLevel() { return weaponLevel; }
	public int GetWeaponStar() { return weaponStar; }
	public float[] GetCharaStat() { return stats; }
	public float[] GetDisplayedStats() { return displayed; }
	public void SetClass( int _cls ) { cls = _cls; }
	public void SetStar( int _star ) { star = _star; }
	public void SetLevel( int _level ) { level = _level; }

	public void SetTraits()
	{
		string traitIds = csData.Inst.GetString( csWords.TRAIT + id );
		// Trait ids are stored joined by '/', so "2/5" gives {2, 5}. A key that was never set
		// reads as empty and gives no traits.
		traits = traitIds == string.Empty ? new int[ 0 ] : System.Array.ConvertAll( traitIds.Split( '/' ), int.Parse );
	}

	public void SetCharaStat( float hp, float atk, float def, float lck )
	{
		stats = new float[]{ hp, atk, def, lck };
	}

	public void SetDisplay()
	{
		for( int i = 0 ; i < 4 ; ++i ) displayed[ i ] = stats[ i ];
		// Example: trait 5 gives stat (5 - 1) % 4 = 0, which is HP, a bonus of (4 / 4 + 1) * 2 =
		// 4%, so a stored HP of 55 shows as 57.2. Two traits on one stat multiply.
		foreach( int trait in traits ) displayed[ csInfo.TraitStat( trait ) ] *= 1f + csInfo.TraitBonus( trait ) / 100f;
		// A new knight's weapon, at level 1 and one star, shows attack 2 and defence 1.
		displayed[ 4 ] = 2f * weaponLevel * weaponStar;
		displayed[ 5 ] = weaponLevel * weaponStar;
	}
}
