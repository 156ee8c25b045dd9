/// <summary>
/// Key names of the values csData keeps; a knight's keys end with its id.
/// </summary>
public static class csWords
{
	public const string TRUE_ID = "TrueID";
	public const string CLASS_DISCV = "ClassDiscv";
	public const string SKILL_DISCV = "SkillDiscv";
	public const string CLASS = "Class";
	public const string LEVEL = "Level";
	public const string TRAIT = "Trait";
	public const string HP = "HP";
	public const string ATK = "ATK";
	public const string DEF = "DEF";
	public const string LCK = "LCK";
	public const string CHARA_STAR = "CharaStar";
	public const string WEAPON_LEVEL = "WeaponLevel";
	public const string WEAPON_STAR = "WeaponStar";
	// ITEM + kind is how many of that kind are held, EQUIP + kind + id whether knight id wears one.
	public const string ITEM = "Item";
	public const string EQUIP = "Equip";
	public const string HIRED = "Hired";
}
