/*
 * Drives a scripted lobby tutorial as a linear step machine keyed by tutorNum. Continue advances
 * the steps that need a tap on the dialog. TutorBtn advances the steps that need a tap on the
 * pointed-at target. Step 16 is advanced only by the WaitForEscape coroutine. Each step updates
 * the dialog label and shows or hides the comment, tap-to-continue and finger objects. It also
 * calls the lobby, merc, item and deploy managers to set up the real UI without any player
 * choices. Most branches end by incrementing tutorNum, so a call made at a step with no matching
 * case does nothing.
 */
using UnityEngine;
using System.Collections;

public class csTutorial : MonoBehaviour
{
	/// <summary>
	/// Counts LevelUp calls; the evolution dialog appears on the fifth.
	/// </summary>
	int lvNum;
	/// <summary>
	/// Current tutorial step; a value with no case in Continue, TutorBtn or WaitForEscape does
	/// nothing until something else changes it.
	/// </summary>
	[SerializeField] int tutorNum;
	public GameObject comment;
	public GameObject taptocon;
	/// <summary>
	/// Pointer placed over the control the player should tap next; fixed positions below are local
	/// to this object.
	/// </summary>
	public Transform finger;
	public UILabel tutorLbl;
	/// <summary>
	/// Speaker portrait, switched to the devel sprite for the back-button step and to oldking once
	/// escape is pressed.
	/// </summary>
	[SerializeField] UISprite develSprite;

	void Start()
	{
		// Shows the first dialog line; later lines come from Continue, starting at step 0.
		comment.SetActive( true );
		tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "왕국을 수호하느라 바쁜 와중에도 짐의 호출에 대답해주어 고맙네.\r\n다름이 아니라 이번에 내 딸이 몬스터에게 납치당해서 자네 용사단의 도움이 절실히 필요하네." : "The Princess has been kidnapped by monsters";
	}

	/// <summary>
	/// Handles taps on the dialog. Steps 0, 1 and 6 only change text, so the comment stays open;
	/// step 7 also grants gems. Step 15 hands off to WaitForEscape instead of waiting for another
	/// Continue; the remaining steps hide the comment and aim the finger.
	/// </summary>
	public void Continue()
	{
		switch( tutorNum )
		{
		case 0:
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "만약 자네가 공주를 구해준다면 왕의 자리를 약속하지\r\n아! 물론 이번 사건과 같이 사라진 왕가의 보석들을 찾아서 왕의 자격을 증명할 수도 있네" : "Noble Knight, please help save the Princess and you shall be richly rewarded!";
			++tutorNum;
			break;
		case 1:
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "그럼 자네 용사들 좀 볼까" : "The monsters are numerous. You can not defeat them alone. Let us hire more knights to help you in your quest";
			++tutorNum;
			break;
		case 2:
			comment.SetActive( false );
			// Parenting to the button, zeroing the local position and reparenting back leaves the
			// finger at the button's world position, because setting Transform.parent keeps world
			// position.
			GameObject btnGo = GameObject.Find( "MercBtn" );
			finger.parent = btnGo.transform;
			finger.localPosition = Vector2.zero;
			finger.parent = transform;
			finger.gameObject.SetActive( true );
			++tutorNum;
			break;
		case 5:
			comment.SetActive( false );
			finger.localPosition = new Vector2( 91f, -116f );
			finger.gameObject.SetActive( true );
			++tutorNum;
			break;
		case 6:
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "하지만 [ff0000]붉은 보석[-]만 있다면 쉽게 진화할 수 있지. 결과도 항상 퍼펙트를 보장하네.\r\n하나 더 새로운 [00BFFF]진화[-]를 발견할 했을 때, 새로운 [00BFFF]스킬[-]도 배울 수 있다네" : "You can also use [ff0000]gems[-] to evolve your knights to guarantee a perfect level up. Furthermore, your knights can also learn valuable new [00BFFF]abilities[-] and [00BFFF]skills[-] after [00BFFF]evolution[-]";
			++tutorNum;
			break;
		case 7:
			// Grants 10 gems before the evolve step, so 5 gems become 15.
			csLobbyManager.Inst.GemUpdate(csData.Inst.Gem + 10);
			csLobbyManager.Inst.DisplayAward(10);
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "스킬은 [ffff00]방어력 무시[-]라는 점 잊지 말게나.\r\n짐이 소중히 여기는 나만의 [ff0000]붉은 보석[-]을 하사할테니 진화시켜보게나. 하나도 아깝지 않네..." : "Let us evolve your knight and see your new skill and ability!";
			++tutorNum;
			break;
		case 8:
			comment.SetActive( false );
			finger.localPosition = new Vector2( 94f, -198f );
			finger.gameObject.SetActive( true );
			++tutorNum;
			break;
		case 10:
			comment.SetActive( false );
			finger.localPosition = new Vector2( -150f, -200f );
			finger.gameObject.SetActive( true );
			++tutorNum;
			break;
		case 15:
			// MERC state is set here; TUTORIAL comes back only when WaitForEscape sees escape.
			csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.MERC;
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "이 게임에서는 창을 닫기 위해서는 [ffff00]뒤로가기 버튼[-]을 눌러야 합니다. 뒤로 가기 버튼을 눌러주세요.\r\n-개발자-" : "tap the [ffff00]back button[-] on your phone to close current window. tap the back button now\r\n-developer-";
			develSprite.spriteName = "devel";
			comment.SetActive( true );
			taptocon.SetActive( false );
			finger.gameObject.SetActive( false );
			csItemManager.Inst.Sell();
			++tutorNum;
			// tutorNum is now 16, the value WaitForEscape checks for.
			StartCoroutine( "WaitForEscape" );
			break;
		case 17:
			btnGo = GameObject.Find( "ReadyBtn" );
			finger.parent = btnGo.transform;
			finger.localPosition = Vector2.zero;
			finger.parent = transform;
			finger.gameObject.SetActive( true );
			comment.SetActive( false );
			++tutorNum;
			break;
		case 21:
			finger.localPosition = new Vector2( 77f, 62f );
			finger.gameObject.SetActive( true );
			comment.SetActive( false );
			++tutorNum;
			break;
		case 24:
			finger.localPosition = new Vector2( 106f, 210f );
			finger.gameObject.SetActive( true );
			comment.SetActive( false );
			++tutorNum;
			break;
		}
	}

	/// <summary>
	/// Handles taps on the highlighted target. Steps 3 and 4 rely on MercBtn and Select to advance
	/// the counter. Step 6 never advances here, so repeated taps keep leveling until Continue moves
	/// past it. Step 25 starts the battle and ends the sequence.
	/// </summary>
	public void TutorBtn()
	{
		switch( tutorNum )
		{
		case 3:	MercBtn();	break;
		case 4:	Select();	break;
		case 6:	LevelUp();	break;
		case 9:
			Transform();
			++tutorNum;
			break;
		case 11:
			// Passes a newly created object named "0" to the equipment handler as the button.
			GameObject btnGo = new GameObject( "0" );
			csItemManager.Inst.EquipmentBtn( btnGo );
			finger.localPosition = new Vector2( -150f, 46f );
			++tutorNum;
			csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
			break;
		case 12:
			// State is EQUIP while the item calls run and returns to TUTORIAL at the end of the
			// step.
			csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.EQUIP;
			finger.localPosition = new Vector2( 93f, 176f );
			// Takes whichever csItemTemplate is found first; at least one must exist in the scene.
			csItemTemplate itemTmplt = (csItemTemplate)FindObjectOfType( typeof(csItemTemplate) );
			 csItemManager.Inst.Select( itemTmplt );
			++tutorNum;
			csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
			break;
		case 13:
			csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.EQUIP;
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "무기에 대해서 알아볼 때군." : "let us look at the weapon.";
			comment.SetActive( true );
			taptocon.SetActive( false );
			finger.gameObject.SetActive( false );
			csItemManager.Inst.Sell();
			// Aims the finger at the stance button with the same reparenting move used in
			// Continue.
			btnGo = GameObject.Find( "StanceChangeBtn" );
			finger.parent = btnGo.transform;
			finger.localPosition = Vector3.zero;
			finger.parent = transform;
			finger.gameObject.SetActive( true );
			++tutorNum;
			csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
			break;
		case 14:
			csMercManager.Inst.StanceChangeBtn();
			finger.gameObject.SetActive( false );
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "무기는 진화할 때마다 특정한 기질이 붙는다네. 설명은 여기까지 하고 다음으로 넘어감세" : "Weapons can also acquire new attribute when evolved. Let us move on!";
			taptocon.SetActive( true );
			++tutorNum;
			break;
		case 18:
			Chapter();
			++tutorNum;
			break;
		case 19:
			Stage();
			++tutorNum;
			break;
		case 20:
			Stage2();
			++tutorNum;
			break;
		case 22:
			DeploySelect();
			// Same reparenting move, placing the finger on the object named l2.
			btnGo = GameObject.Find( "l2" );
			finger.parent = btnGo.transform;
			finger.localPosition = Vector2.zero;
			finger.parent = transform;
			++tutorNum;
			break;
		case 23:
			DeployChara();
			finger.gameObject.SetActive( false );
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "전투를 하기 위해서는 [ffff00]4 명[-]이 있어야 하네.\r\n이제 준비가 다 된 것 같군" : "[ffff00]4 knights[-] should be selected for battle\r\nReady to fight!";
			comment.SetActive( true );
			++tutorNum;
			break;
		case 25:
			StartBtn();
			break;
		}
	}

	/// <summary>
	/// Opens the merc box and builds the hire label from the number of hired characters, meaning
	/// ids 1 to MaxChar whose TRUE_ID flag is 1. With 3 hired and MaxChar 8, the label shows 1500;
	/// once the count reaches MaxChar, it shows MAX. Languages other than Korean and English leave
	/// the label unchanged.
	/// </summary>
	public void MercBtn()
	{
		csLobbyManager.Inst.MercBox.SetActive( true );
		int num = 0;
		for( int id = 1 ; id <= csData.Inst.MaxChar ; ++id )
		{
			if( csData.Inst.GetInt( csWords.TRUE_ID + id ) == 1 )++num;
		}
		switch( Linguist.Inst.currentLanguage )
		{
		case LanguageUID.KOREAN:
			csLobbyManager.Inst.addUnitGoldLbl.text = num < csData.Inst.MaxChar ? "고용 [ffff00]" + ( num * 500 ).ToString( "0" ) + "[-]" : "MAX";
			break;
		case LanguageUID.ENGLISH:
			csLobbyManager.Inst.addUnitGoldLbl.text = num < csData.Inst.MaxChar ? "hire [ffff00]" + ( num * 500 ).ToString( "0" ) + "[-]" : "MAX";
			break;
		}
		csMercManager.Inst.ArrangeCharaInMrcBox();
		finger.localPosition = new Vector2( -18f, 181f );
		tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "가능성이 충만한 용사들이 보이는 구만 허허...\r\n첫번째 용사를 터치해보게나" : "Select your first knight";
		comment.SetActive( true );
		taptocon.SetActive( false );
		++tutorNum;
	}

	/// <summary>
	/// Fills the character info box from the fourth csMercTemplate found, so at least four must
	/// exist. It then sets gold to 460 and refreshes the gold display before the level-up step.
	/// </summary>
	public void Select()
	{
		csMercTemplate[] mrcTmplts = ( csMercTemplate[] )FindObjectsOfType( typeof(csMercTemplate) );
		csMercTemplate commitedTmplt = mrcTmplts[3];
		Debug.Log( System.Reflection.MethodBase.GetCurrentMethod() + " : " + commitedTmplt.GetID() );
		csMercManager.Inst.SetCashe( commitedTmplt );
		csMercManager.Inst.CharaInfoBox.SetActive( true );
		csMercManager.Inst.SetLevel( commitedTmplt.GetLevel() );
		csMercManager.Inst.SetClass( commitedTmplt.GetClass() );
		csMercManager.Inst.SetStar( commitedTmplt.GetStar() );
		csMercManager.Inst.SetWeaponSprite( commitedTmplt.GetWeaponSprite() );
		csMercManager.Inst.SetWeaponLevel( commitedTmplt.GetWeaponLevel() );
		csMercManager.Inst.SetWeaponStar( commitedTmplt.GetWeaponStar() );
		float[] stats = csMercManager.Inst.CasheMrcTmplt.GetDisplayedStats();
		csMercManager.Inst.SetStat( stats[0], stats[1], stats[2], stats[3], stats[4], stats[5] );
		csMercManager.Inst.SetUnitCost( commitedTmplt.GetLevel() );
		csMercManager.Inst.SetWeaponCost( commitedTmplt.GetWeaponLevel() );
		tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "짐이 골드를 하사했으니 레벨업을 시켜보게나. 레벨업 할 때마다 체력, 공격력, 방어력이 무작위로 올라가네.\r\n퍼펙트로 성장한다면 최고의 용사가 될 것일세" : "The HP, ATK and DEF attributes will randomly increase as the knights level up";
		csData.Inst.Gold = 460;
		csLobbyManager.Inst.GoldUpdate();
		finger.gameObject.SetActive( false );
		taptocon.SetActive( true );
		++tutorNum;
	}

	/// <summary>
	/// Promotes the cached merc on every tap. The fifth tap makes lvNum 5 and shows the evolution
	/// text; tutorNum stays at 6 for Continue to advance.
	/// </summary>
	public void LevelUp()
	{
		csMercManager.Inst.Promote();
		++lvNum;
		if( lvNum > 4 )
		{
			finger.gameObject.SetActive( false );
			tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "오! 마침내 용사가 진화할 단계에 도달했군.\r\n진화하기 위해서는 [ffff00]룬[-]과 [ffff00]골드[-]가 모두 있어야 하네" : "Knights can evolve. You will need [ffff00]runes[-] and [ffff00]gold[-] to evolve them";
			comment.SetActive( true );
		}
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
	}

	/// <summary>
	/// Applies the scripted evolution and opens the accessory dialog; TutorBtn increments the step
	/// afterwards.
	/// </summary>
	public void Transform()
	{
		GemTransformed();
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
		finger.gameObject.SetActive( false );
		tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "이제 아이템을 장비해보게나. 아이템은 반지, 목걸이, 메달, 포션이 있다네. 메달은 업적을 달성하면 획득할 수 있네. 포션은 장비하고 전투에 들어가면 소비된다는 것을 명심하게나" : "Knights are able to equip accessories such as rings, necklaces and medals. They can also use potion. Let us equip your knight with a ring";
		comment.SetActive( true );
	}

	/// <summary>
	/// Polls once per frame, and the first yield means a key press from the starting frame is not
	/// read. Escape counts only while tutorNum is 16. The changes wait for the end of that frame
	/// and then end the loop.
	/// </summary>
	IEnumerator WaitForEscape()
	{
		while( true )
		{
			yield return null;
			if( Input.GetKeyDown( "escape" ) && tutorNum == 16 )
			{
				yield return new WaitForEndOfFrame();
				develSprite.spriteName = "oldking";
				tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "이제 공주를 구출하러 갈 시간이네." : "Now you are almost ready to save the princess!";
				++tutorNum;
				csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
				taptocon.SetActive( true );
				break;
			}
		}
	}

	/// <summary>
	/// Opens the chapter box and sends OnClick to the first chapter transform; if it has no
	/// receiver, nothing happens.
	/// </summary>
	public void Chapter()
	{
		csLobbyManager.Inst.ChapterBox.SetActive( true );
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
		finger.localPosition = Vector2.up * 262;
		csLobbyManager.Inst.chapterTfs[0].SendMessage( "OnClick", SendMessageOptions.DontRequireReceiver );
	}

	public void Stage()
	{
		// Selects stage 0 by passing a new object named "0".
		GameObject stageGo = new GameObject( "0" );
		csLobbyManager.Inst.SelectStage( stageGo );
		finger.localPosition = new Vector2( -100f, 100f );
		StartCoroutine( "SetTutor" );
	}

	/// <summary>
	/// Sets TUTORIAL at the end of the current frame, after the work done earlier in that frame.
	/// </summary>
	IEnumerator SetTutor()
	{
		yield return new WaitForEndOfFrame();
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.TUTORIAL;
	}

	public void Stage2()
	{
		// Forces stage 0, closes the stage and chapter boxes and opens the ready screen.
		csData.Inst.Stage = 0;
		csLobbyManager.Inst.StageBox.gameObject.SetActive( false );
		csLobbyManager.Inst.ChapterBox.SetActive( false );
		csLobbyManager.Inst.Ready();
		finger.gameObject.SetActive( false );
		tutorLbl.text = Linguist.Inst.currentLanguage == LanguageUID.KOREAN ? "이미 출발을 준비하고 있는 용사들이 있군. 용감하군\r\n한 명 더 준비시켜보게나 " : "I have bestowed upon you a few knights to fight alongside you\r\nSelect one more knight to go to the battle with you";
		comment.SetActive( true );
		StartCoroutine( "SetTutor" );
	}

	public void DeploySelect()
	{
		csDeployBoxManager.Inst.HighlightBox.SetActive( true );
	}

	public void DeployChara()
	{
		// Highlights the first csDeployTemplate found, writes 4 into deploy slot 2 and gives that
		// slot the ch_0 icon.
		csDeployTemplate[] deplyTmplts = ( csDeployTemplate[] )FindObjectsOfType( typeof(csDeployTemplate) );
		csDeployTemplate commitDeplyTmplt = deplyTmplts[0];
		csData.Inst.Locs[2] = 4;
		csDeployBoxManager.Inst.iconSprs[2].spriteName = "ch_0";
		commitDeplyTmplt.highlightGo.SetActive( true );
		csDeployBoxManager.Inst.HighlightBox.SetActive( false );
	}

	public void StartBtn()
	{
		csDeployBoxManager.Inst.StartBtn();
	}

	/// <summary>
	/// Writes a fixed evolution for character 1. The class is 10 or 11, because Random.Range with
	/// int bounds excludes the upper one. Star and level reset to 1, a trait from 1 to 35 is
	/// appended to the slash-separated list, and all four result labels read perfect.
	/// </summary>
	public void GemTransformed()
	{
		csLobbyManager.Inst.GemUpdate( csData.Inst.Gem );
		int uid = Random.Range( 10, 12 );
		csData.Inst.Set( csWords.CLASS_DISCV + uid, 1 );
		csData.Inst.DiscoverSkill( uid );
		csData.Inst.Set( csWords.CLASS + 1, uid );
		csMercManager.Inst.SetClass( uid );
		csMercManager.Inst.CasheMrcTmplt.SetClass( uid );
		csMercManager.Inst.SetStar( 1 );
		csMercManager.Inst.CasheMrcTmplt.SetStar( 1 );
		csMercManager.Inst.SetLevel( 1 );
		csMercManager.Inst.CasheMrcTmplt.SetLevel( 1 );
		csData.Inst.Set( csWords.LEVEL + 1, 1 );
		int newTrait = Random.Range( 1, 36 );
		string traitIds = csData.Inst.GetString( csWords.TRAIT + 1 );
		// An empty list becomes e.g. "7"; an existing "3" becomes "3/7".
		traitIds = traitIds == string.Empty ? newTrait.ToString() : traitIds + "/" + newTrait.ToString();
		csData.Inst.Set( csWords.TRAIT + 1, traitIds );
		string[] traits = traitIds.Split( '/' );
		traits = csInfo.Inst.GetTraitString( traits );
		csMercManager.Inst.SetTraitString( traits );
		csMercManager.Inst.SetResultLabel( 0, Color.yellow, "perfect" );
		csMercManager.Inst.SetResultLabel( 1, Color.yellow, "perfect" );
		csMercManager.Inst.SetResultLabel( 2, Color.yellow, "perfect" );
		csMercManager.Inst.SetResultLabel( 3, Color.yellow, "perfect" );
		// Base stats traced: HP 55 becomes 52.25, ATK 10 becomes 9.5, DEF 3 becomes 2.85, and LCK
		// 5 gains 5 to reach 10.
		float[] stats = new float[]{ 55f, 10f, 3f, 5f };
		stats[0] *= 0.95f;
		stats[1] *= 0.95f;
		stats[2] *= 0.95f;
		stats[3] += 5f;
		csData.Inst.Set( csWords.HP + 1, stats[0] );
		csData.Inst.Set( csWords.ATK + 1, stats[1] );
		csData.Inst.Set( csWords.DEF + 1, stats[2] );
		csData.Inst.Set( csWords.LCK + 1, stats[3] );
		csData.Inst.Set( csWords.CHARA_STAR + 1, 1 );
		csMercManager.Inst.CasheMrcTmplt.SetTraits();
		csMercManager.Inst.CasheMrcTmplt.SetCharaStat( stats[0], stats[1], stats[2], stats[3] );
		csMercManager.Inst.CasheMrcTmplt.SetDisplay();
		stats = csMercManager.Inst.CasheMrcTmplt.GetDisplayedStats();
		csMercManager.Inst.SetStat( stats[0], stats[1], stats[2], stats[3], stats[4], stats[5] );

		csMercManager.Inst.TransformerBox.Box.SetActive( false );
		csMercManager.Inst.SetUnitCost(90);
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.MERC_VIEW;
		// Started on the merc manager, so the coroutine runs on that object rather than this one.
		csMercManager.Inst.StartCoroutine( "ResultLblStoper" );
	}
}
