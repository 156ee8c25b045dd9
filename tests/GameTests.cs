/*
 * Drives the lobby scene through its public handlers and checks the saved data, labels, sounds and
 * loaded level that result. Tutorial replays tutorial taps written as letter strings, and also
 * covers levelling, selling, the back key and the deploy check. TwitterReward sends post results
 * to the Twitter manager object by message. TapjoyAds covers ad placements, pausing the music and
 * quitting. xUnit builds a new class instance for each test, so the SceneTest constructor gives
 * every test a freshly built lobby, and Output captures what the code under test prints.
 */
using System.Linq;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class Tutorial : SceneTest
{
	csTutorial tutorial => Find<csTutorial>( "Tutorial" );

	/// <summary>
	/// C taps to continue, T taps the highlighted button, E presses the back key; a frame follows each.
	/// </summary>
	void Play( string taps )
	{
		// Taps are applied in order; any other letter only advances a frame, so it works as a
		// pause.
		foreach( char tap in taps )
		{
			if( tap == 'C' ) tutorial.Continue();
			if( tap == 'T' ) tutorial.TutorBtn();
			if( tap == 'E' ) Host.PressKey( "escape" );
			Host.Frame();
		}
	}

	[Fact]
	public void PlaysFromTheFirstHintToTheBattle()
	{
		UILabel hint = tutorial.tutorLbl;
		Frames( 1 );
		Assert.Equal( "The Princess has been kidnapped by monsters", hint.text );
		Play( "CCCTT" );
		Assert.StartsWith( "The HP, ATK and DEF", hint.text );
		Play( "CTTTTT" );
		// By this point in the tutorial the player has been granted 40 gold.
		Assert.Equal( 40, csData.Inst.Gold );
		Play( "CCCTCTTTTC" );
		Assert.Equal( 10, csData.Inst.Gem );
		// The character in slot 1 must have class 10 or 11.
		Assert.Contains( csData.Inst.GetInt( csWords.CLASS + 1 ), new[]{ 10, 11 } );
		// Splitting on '/' gives a single element only when the trait string has no separator, so
		// exactly one trait was given.
		Assert.Single( csData.Inst.GetString( csWords.TRAIT + 1 ).Split( '/' ) );
		Assert.Equal( 1, csData.Inst.GetInt( csWords.EQUIP + 0 + 1 ) );
		Assert.StartsWith( "tap the [ffff00]back button", hint.text );
		Play( "E" );
		Assert.Equal( "Now you are almost ready to save the princess!", hint.text );
		// The back key keeps the lobby in its tutorial state rather than leaving it.
		Assert.Equal( csLobbyManager.UISTATE.TUTORIAL, csLobbyManager.Inst.uiState );
		Play( "CTTTCTTCT" );
		// Locs[2] at 4 and Stage0 loaded show that the tutorial ends by starting the first battle.
		Assert.Equal( 4, csData.Inst.Locs[ 2 ] );
		Assert.Equal( "Stage0", Application.loadedLevelName );
	}

	[Fact]
	public void LevelUpNeedsGoldAndStopsAtTheTopLevel()
	{
		Play( "CCCTT" );
		csMercManager merc = csMercManager.Inst;
		csData.Inst.Gold = 80;
		// At level 1 a promotion costs 90 gold, more than the 80 held, so Promote refuses: the
		// level stays 1, the gold stays 80 and the unavailable sound plays.
		merc.Promote();
		Assert.Equal( 1, merc.CasheMrcTmplt.GetLevel() );
		Assert.Equal( 80, csData.Inst.Gold );
		Assert.True( csLobbyManager.Inst.unavailableSnd.isPlaying );
		csData.Inst.Gold = 1000;
		for( int i = 0 ; i < 5 ; ++i ) merc.Promote();
		Assert.Equal( 5, csData.Inst.GetInt( csWords.LEVEL + merc.CasheMrcTmplt.GetID() ) );
		// The cost rises by 10 per level, so 90 + 100 + 110 + 120 = 420 takes the mercenary from
		// level 1 to 5 and leaves 580; the fifth call finds the top level, charges nothing and
		// shows the transformer box.
		Assert.Equal( 1000 - 90 - 100 - 110 - 120, csData.Inst.Gold );
		Assert.True( merc.TransformerBox.Box.activeSelf );
	}

	[Fact]
	public void ItemSelectedOutsideEquippingIsSoldForGold()
	{
		csItemManager.Inst.EquipmentBtn( new GameObject( "0" ) );
		// Putting the lobby in its merc state after opening equipment makes the selected item a
		// sale rather than an equip.
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.MERC;
		csItemManager.Inst.Select( (csItemTemplate)Object.FindObjectOfType( typeof( csItemTemplate ) ) );
		csItemManager.Inst.Sell();
		// The sale pays 100 gold, the count stored under ITEM + 0 drops to 0 and the item box
		// closes.
		Assert.Equal( 100, csData.Inst.Gold );
		Assert.Equal( 0, csData.Inst.GetInt( csWords.ITEM + 0 ) );
		Assert.False( csItemManager.Inst.ItemBox.activeSelf );
	}

	[Fact]
	public void BackKeyClosesTheMercWindow()
	{
		csLobbyManager.Inst.MercBox.SetActive( true );
		csLobbyManager.Inst.uiState = csLobbyManager.UISTATE.MERC;
		Play( "E" );
		Assert.False( csLobbyManager.Inst.MercBox.activeSelf );
		Assert.Equal( csLobbyManager.UISTATE.LOBBY, csLobbyManager.Inst.uiState );
	}

	[Fact]
	public void BattleNeedsFourKnightsDeployed()
	{
		csLobbyManager.Inst.Ready();
		csDeployBoxManager.Inst.StartBtn();
		// With fewer than four knights deployed, StartBtn loads no level and plays the unavailable
		// sound, and the third deploy icon still shows the empty sprite.
		Assert.Null( Application.loadedLevelName );
		Assert.True( csLobbyManager.Inst.unavailableSnd.isPlaying );
		Assert.Equal( "empty", csDeployBoxManager.Inst.iconSprs[ 2 ].spriteName );
	}
}

public class TwitterReward : SceneTest
{
	string Post( string result )
	{
		// With RequireReceiver, Unity logs an error if the manager has no PostResult handler;
		// Output returns whatever the handler printed.
		return Output( () => GameObject.Find( "AndroidTwitterManager" ).SendMessage( "PostResult", result, SendMessageOptions.RequireReceiver ) );
	}

	public TwitterReward()
	{
		// One frame runs before any post so that the scene's per-frame setup has happened.
		Frames( 1 );
	}

	[Fact]
	public void PostHiresSellswordOnce()
	{
		Post( "ok" );
		Assert.True( csSellsword.Inst.GetHired( -7 ) );
		Assert.True( csData.Inst.Owned( 5 ) );
		// A second successful post must not hire again, so id 6 stays unowned.
		Post( "ok" );
		Assert.False( csData.Inst.Owned( 6 ) );
	}

	[Fact]
	public void FullRosterShowsMaxUnit()
	{
		// Owning every id from 5 up to MaxChar fills the roster, so the post hires nobody and
		// shows the max-unit message instead.
		for( int id = 5 ; id <= csData.Inst.MaxChar ; ++id ) csData.Inst.NewChara( id );
		Post( "ok" );
		Assert.False( csSellsword.Inst.GetHired( -7 ) );
		Assert.Equal( Linguist.Inst.Get( StringUID.MAXUNIT ), csLobbyManager.Inst.infoLbl.text );
		Assert.True( csLobbyManager.Inst.unavailableSnd.isPlaying );
	}

	[Fact]
	public void FailedPostShowsToastInTheLanguage()
	{
		Assert.Contains( "[toast] Oops, post failed", Post( "fail" ) );
		// Switching the language changes the toast to its Korean text, and a failed post hires
		// nobody.
		Linguist.Inst.currentLanguage = LanguageUID.KOREAN;
		Assert.Contains( "[toast] 트윗하지 못 했습니다.", Post( "fail" ) );
		Assert.False( csSellsword.Inst.GetHired( -7 ) );
	}
}

public class TapjoyAds : SceneTest
{
	AudioSource bgm => Find<AudioSource>( "BGM" );

	public TapjoyAds()
	{
		TapjoyIntegration.Init();
		TapjoyIntegration.SetBGMObject( bgm.gameObject );
	}

	static void Tap( string button, string arg = null )
	{
		GameObject.Find( "TapjoyAd" ).SendMessage( button, arg, SendMessageOptions.RequireReceiver );
	}

	[Fact]
	public void LaunchAdShowsAndPausesTheMusicUntilClosed()
	{
		TapjoyIntegration.ShowPlacementAppLaunch();
		Assert.NotNull( GameObject.Find( "TapjoyAd" ) );
		// Showing the launch ad pauses the music; closing it destroys the ad object and resumes
		// the music without quitting.
		Assert.False( bgm.isPlaying );
		Tap( "Close" );
		Assert.Null( GameObject.Find( "TapjoyAd" ) );
		Assert.True( bgm.isPlaying );
		Assert.False( Application.quitRequested );
	}

	[Fact]
	public void ConnectPrefetchesTheQuitAdWithoutShowingIt()
	{
		Tapjoy.Connect();
		Assert.True( TapjoyIntegration.placementAppClose.IsContentReady() );
		Assert.Null( GameObject.Find( "TapjoyAd" ) );
		Assert.True( bgm.isPlaying );
	}

	[Fact]
	public void BackKeyInTheLobbyShowsTheQuitAdAndClosingItQuits()
	{
		Tapjoy.Connect();
		// Connect has prefetched the quit ad, so the back key in the lobby shows it after one
		// frame; only closing it asks to quit.
		Host.PressKey( "escape" );
		Frames( 1 );
		Assert.Equal( "Insufficient Currency", GameObject.Find( "TapjoyAd" ).GetComponent<TJAdView>().placement.GetName() );
		Assert.False( Application.quitRequested );
		Tap( "Close" );
		Assert.True( Application.quitRequested );
	}

	[Fact]
	public void QuitWithoutAdQuitsAtOnceButNotOnIPhone()
	{
		// Without an ad, Quit does nothing on iPhone, while on Android it quits at once.
		Application.platform = RuntimePlatform.IPhonePlayer;
		TapjoyIntegration.Quit();
		Assert.False( Application.quitRequested );
		Application.platform = RuntimePlatform.Android;
		TapjoyIntegration.Quit();
		Assert.True( Application.quitRequested );
	}

	[Fact]
	public void PurchaseOpensTheShopAndRequestsAreCompleted()
	{
		TapjoyIntegration.ShowPlacementAppLaunch();
		string purchase = Output( () => Tap( "Purchase", "gems" ) );
		Assert.Equal( "Shop", Application.loadedLevelName );
		Assert.Matches( "request\\d+ completed", purchase );
		// [\s\S]* lets the pattern span the lines printed between the reward callback and the
		// request's completion.
		Assert.Matches( "OnRewardRequest .* coin 1[\\s\\S]*request\\d+ completed", Output( () => Tap( "Reward", "coin" ) ) );
	}
}
