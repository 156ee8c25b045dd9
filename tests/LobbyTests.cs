/*
 * Gives every scene test the same starting point and a few helpers. The SceneTest constructor,
 * which xUnit runs before each test, clears the host and resets Tapjoy's static state. It then
 * drops the integration's cached placements and music object, rebuilds the lobby and selects
 * English. That state is static and shared, so the assembly turns off parallel test runs.
 * SceneParts checks single scene parts: the follow camera, the ending turn, the coin's flight,
 * analytics output and the Google+ button.
 */
using System;
using System.IO;
using System.Reflection;
using TapjoyUnity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts on the example's lobby scene, in English, with Tapjoy's callbacks cleared.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Clear();
		// Reflection sets every public static field of both types to null, so a handler left by
		// one test cannot fire in the next.
		foreach( Type type in new[]{ typeof( Tapjoy ), typeof( TJPlacement ) } )
			foreach( FieldInfo f in type.GetFields( BindingFlags.Public | BindingFlags.Static ) ) f.SetValue( null, null );
		TapjoyIntegration.placementAppLaunch = TapjoyIntegration.placementAppClose = null;
		TapjoyIntegration.bgmObject = null;
		Lobby.Build();
		Linguist.Inst.currentLanguage = LanguageUID.ENGLISH;
	}

	protected static string Output( Action act )
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut( output );
		// The finally puts the real console back even when act throws, so a failing test cannot
		// leave later output captured.
		try { act(); }
		finally { Console.SetOut( console ); }
		return output.ToString();
	}

	protected static void Frames( int n )
	{
		for( int i = 0 ; i < n ; ++i ) Host.Frame();
	}

	/// <summary>
	/// GameObject.Find returns null when no object has that name, so GetComponent then throws a
	/// NullReferenceException.
	/// </summary>
	protected static T Find<T>( string name ) { return GameObject.Find( name ).GetComponent<T>(); }
}

public class SceneParts : SceneTest
{
	[Fact]
	public void FollowCameraClosesInOnTargetPlusOffset()
	{
		Transform cam = Find<Transform>( "MainCamera" );
		Frames( 1 );
		// After one frame the camera has moved only part of the way; after 300 more it rests at
		// (5, -3, -10) to two decimals.
		Assert.InRange( cam.position.x, 0.001f, 4f );
		Frames( 300 );
		Assert.Equal( 5f, cam.position.x, 2 );
		Assert.Equal( -3f, cam.position.y, 2 );
		Assert.Equal( -10f, cam.position.z, 2 );
	}

	[Fact]
	public void EndingTurnsOnceWhenCharaFirstPassesIt()
	{
		Transform ending = Find<Transform>( "Ending" ), chara = Find<Transform>( "Knight" );
		chara.position = new Vector3( -1f, 0f, 0f );
		Frames( 1 );
		Assert.Equal( 180f, ending.localEulerAngles.y );
		chara.position = new Vector3( 1f, 0f, 0f );
		Frames( 1 );
		Assert.Equal( 0f, ending.localEulerAngles.y );
		// Setting the ending back to 180 and running a frame checks that it does not turn again
		// once the knight has passed.
		ending.localEulerAngles = new Vector3( 0f, 180f, 0f );
		Frames( 1 );
		Assert.Equal( 180f, ending.localEulerAngles.y );
	}

	[Fact]
	public void UIRootModifierConstrainsOnMobiles()
	{
		Assert.Equal( UIRoot.Scaling.ConstrainedOnMobiles, Find<UIRoot>( "UIRoot" ).scalingStyle );
	}

	[Fact]
	public void CoinFliesToTheCounterThenSwitchesOff()
	{
		Frames( 1 );
		// The counter at (1, 0.8) under the UI camera is the same screen spot as (5, 4) in the world.
		Assert.Equal( 5f, csCoinDestination.desti.x, 3 );
		Assert.Equal( 4f, csCoinDestination.desti.y, 3 );
		Lobby.coin.SetActive( true );
		Frames( 15 );
		// After 15 frames the coin's x is between 2 and 3; 16 more bring it to the counter's x of
		// 5, where it switches itself off.
		Assert.InRange( Lobby.coin.transform.position.x, 2f, 3f );
		Frames( 16 );
		Assert.Equal( 5f, Lobby.coin.transform.position.x, 3 );
		Assert.False( Lobby.coin.activeSelf );
	}

	[Fact]
	public void AnalysisEventsReachAnalyticsWithTheirFields()
	{
		string sent = Output( () =>
		{
			csAnalysis.Inst.SendEvent( "ui", "tap", "hire" );
			csAnalysis.Inst.SendEvent( "ui", "tap", "hire", 5 );
			csAnalysis.Inst.SendEvent( "ui", "tap", "hire", "knight", "4" );
			csAnalysis.Inst.SendEvent( "ui", "tap", "hire", 6, "gold", "500" );
		} );
		// Carriage returns are removed so the comparison still holds with Windows line endings; a
		// lone number prints as it is, and a name and value pair prints as name=value.
		Assert.Equal( "GA event: ui | tap | hire\nGA event: ui | tap | hire | 5\nGA event: ui | tap | hire | knight=4\nGA event: ui | tap | hire | 6 | gold=500\n", sent.Replace( "\r", "" ) );
	}

	[Fact]
	public void GooglePlusButtonIsMadeOnceThenHiddenAndShown()
	{
		csGooglePlusButton btn = csGooglePlusButton.Inst;
		Assert.Contains( "made for https://market.android.com/details?id=" + csInfo.Inst.PKGName, Output( btn.Create ) );
		Assert.Contains( "hidden", Output( btn.HideBtn ) );
		Assert.Contains( "shown", Output( btn.ShowBtn ) );
		btn.HideBtn();
		string again = Output( btn.Create );
		// After the first Create, a later call only shows the existing button and prints no made
		// message.
		Assert.Contains( "shown", again );
		Assert.DoesNotContain( "made", again );
	}
}
