using UnityEngine;

/// <summary>
/// Sellswords given as rewards, each hired once into a free knight slot.
/// </summary>
public class csSellsword : MonoBehaviour
{
	public static csSellsword Inst;

	void Awake()
	{
		Inst = this;
	}

	public bool GetHired( int id )
	{
		return csData.Inst.GetInt( csWords.HIRED + id ) == 1;
	}

	public void HireSellsword( int id )
	{
		int slot = 1;
		while( csData.Inst.Owned( slot ) ) ++slot;
		csData.Inst.NewChara( slot );
		csData.Inst.Set( csWords.HIRED + id, 1 );
	}
}
