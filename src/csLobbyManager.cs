using UnityEngine;

/// <summary>
/// The lobby: its windows, its labels and the back key. uiState says which window has the input.
/// </summary>
public class csLobbyManager : MonoBehaviour
{
	public static csLobbyManager Inst;
	public enum UISTATE { LOBBY, TUTORIAL, EQUIP, MERC, MERC_VIEW }
	public UISTATE uiState;
	public GameObject MercBox;
	public GameObject ChapterBox;
	public Transform StageBox;
	public GameObject DeployBox;
	public Transform[] chapterTfs = new Transform[ 1 ];
	public UILabel addUnitGoldLbl;
	public UILabel goldLbl;
	public UILabel gemLbl;
	public UILabel awardLbl;
	public UILabel infoLbl;
	public AudioSource unavailableSnd;

	void Awake()
	{
		Inst = this;
	}

	void Update()
	{
		if( !Input.GetKeyDown( "escape" ) ) return;
		switch( uiState )
		{
		case UISTATE.LOBBY:
			TapjoyIntegration.Quit();
			break;
		case UISTATE.TUTORIAL:
			break;
		default:
			// The back key closes the open window and gives the input back to the lobby.
			MercBox.SetActive( false );
			ChapterBox.SetActive( false );
			StageBox.gameObject.SetActive( false );
			uiState = UISTATE.LOBBY;
			break;
		}
	}

	public void GemUpdate( int gem )
	{
		csData.Inst.Gem = gem;
		gemLbl.text = gem.ToString();
	}

	public void GoldUpdate()
	{
		goldLbl.text = csData.Inst.Gold.ToString();
	}

	public void DisplayAward( int gem )
	{
		awardLbl.text = "+" + gem;
	}

	public void SelectStage( GameObject stageBtn )
	{
		csData.Inst.Stage = int.Parse( stageBtn.name );
		StageBox.gameObject.SetActive( true );
	}

	public void Ready()
	{
		DeployBox.SetActive( true );
	}

	public void SetInfoLabel( StringUID uid )
	{
		infoLbl.text = Linguist.Inst.Get( uid );
	}

	public void UnavailableSound()
	{
		unavailableSnd.Play();
	}
}
