using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The item list: one slot button per kind (0 ring, 1 necklace, 2 medal, 3 potion), equipping and selling.
/// </summary>
public class csItemManager : MonoBehaviour
{
	public static csItemManager Inst;
	public GameObject ItemBox;
	public int sellPrice = 100;
	List<csItemTemplate> tmplts = new List<csItemTemplate>();
	csItemTemplate selected;

	void Awake()
	{
		Inst = this;
	}

	/// <summary>
	/// Opens the list of the held items of the kind the slot button is named after.
	/// </summary>
	public void EquipmentBtn( GameObject slotBtn )
	{
		int kind = int.Parse( slotBtn.name );
		foreach( csItemTemplate tmplt in tmplts ) tmplt.gameObject.SetActive( false );
		tmplts.Clear();
		for( int n = csData.Inst.GetInt( csWords.ITEM + kind ) ; n > 0 ; --n )
		{
			GameObject go = new GameObject( "Item" + kind );
			go.transform.parent = ItemBox.transform;
			csItemTemplate tmplt = go.AddComponent<csItemTemplate>();
			tmplt.kind = kind;
			tmplts.Add( tmplt );
		}
		selected = null;
		ItemBox.SetActive( true );
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.EQUIP;
	}

	/// <summary>
	/// While equipping, the item goes from the bag onto the cached knight; otherwise it is selected.
	/// </summary>
	public void Select( csItemTemplate tmplt )
	{
		if( csLobbyManager.Inst.uiState != csLobbyManager.UISTATE.EQUIP )
		{
			selected = tmplt;
			return;
		}
		csData.Inst.Set( csWords.EQUIP + tmplt.kind + csMercManager.Inst.CasheMrcTmplt.GetID(), 1 );
		TakeFromBag( tmplt );
	}

	public void Sell()
	{
		if( selected )
		{
			TakeFromBag( selected );
			csData.Inst.Gold += sellPrice;
			csLobbyManager.Inst.GoldUpdate();
			selected = null;
		}
		ItemBox.SetActive( false );
	}

	void TakeFromBag( csItemTemplate tmplt )
	{
		csData.Inst.Set( csWords.ITEM + tmplt.kind, csData.Inst.GetInt( csWords.ITEM + tmplt.kind ) - 1 );
		tmplt.gameObject.SetActive( false );
	}
}
