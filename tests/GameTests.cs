using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static instances and the stand-ins print to the console: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	Scene scene = new Scene();
	StringWriter output = new StringWriter();
	
	public GameTests()
	{
		// Output is redirected before Load, so lines printed during Awake and Start are captured
		// as well.
		Console.SetOut(output);
		scene.Load();
	}
	
	string Run(params string[] lines)
	{
		string shown = scene.Screen();
		foreach(string line in lines)
		{
			shown = scene.Run(line);
		}
		return shown;
	}
	
	/// <summary>
	/// Offsets x only. A sits at (-0.5, 1.6), so dx 0.25 gives "drag -0.25 1.6".
	/// </summary>
	string DragTo(string letter, float dx = 0)
	{
		Vector3 p = scene.Find(letter).transform.position;
		return "drag " + (p.x + dx).ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);
	}
	
	AudioSource Source(string name)
	{
		return scene.Find(name).GetComponent<AudioSource>();
	}
	
	[Fact]
	public void LevelSelectStartsOnFirstPreviewAndLoadsTheShownBoard()
	{
		Assert.StartsWith("select preview1 store |", Run());
		Assert.StartsWith("select preview2 store |", Run("levels SwitchRight"));
		Assert.StartsWith("game board2 questions ask store |", Run("levels LoadLevel"));
	}
	
	[Fact]
	public void LevelSelectWrapsAtBothEnds()
	{
		Assert.StartsWith("select preview3 store |", Run("levels SwitchLeft"));
		Assert.StartsWith("select preview1 store |", Run("levels SwitchRight"));
	}
	
	[Fact]
	public void BoardStartKeepsScreenAwakeAndSizesPointerFromResizer()
	{
		Assert.Equal(SleepTimeout.NeverSleep, UnityEngine.Screen.sleepTimeout);
		Assert.Equal(48, scene.game.pointer.GetComponent<UIWidget>().width);
		Assert.Equal(64, scene.game.pointer.GetComponent<UIWidget>().height);
	}
	
	[Fact]
	public void AskReleasesPointerAndTargetsFirstLetterOfARandomAnswer()
	{
		// After GetAnswer, the ask button is expected hidden and dragging on, so the drag moves
		// the pointer while the phrase stays empty.
		string shown = Run("levels LoadLevel", "game GetAnswer", "drag 0.2 0.1");
		Assert.StartsWith("game board1 questions store | phrase \"\" |", shown);
		Assert.EndsWith("pointer 0.20 0.10", shown);
		Assert.Contains(scene.game.phrase, scene.game.answers);
		Assert.Equal(scene.game.phrase.Substring(0, 1), scene.game.nextLetter.name);
	}
	
	[Fact]
	public void PresetQuestionReplacesTheAnswerAndClosesTheList()
	{
		Run("levels LoadLevel", "game GetAnswer");
		Assert.Contains(" list ", Run(DragTo(scene.game.nextLetter.name), "game RecordAndFindNextLetter", "game OpenQuestions"));
		string shown = Run("q1 OnClick");
		Assert.DoesNotContain(" list ", shown);
		Assert.Contains("phrase \"\" |", shown);
		Assert.Equal("AT 9", scene.game.phrase);
		Assert.Equal("A", scene.game.nextLetter.name);
	}
	
	[Fact]
	public void SpellingRecordsEachLetterSkipsTheSpaceAndLocksThePointerAtTheEnd()
	{
		Run("levels LoadLevel", "game OpenQuestions", "q1 OnClick");
		Assert.Contains("phrase \"A\"", Run(DragTo("A"), "game RecordAndFindNextLetter"));
		Assert.Contains("phrase \"AT \"", Run(DragTo("T"), "game RecordAndFindNextLetter"));
		// After the last letter, the pointer is expected back at 0,0 and ask shown again, with no
		// letter coloured, so the bars have nothing between them.
		Assert.Equal("game board1 questions ask store | phrase \"AT 9\" | | pointer 0.00 0.00", Run(DragTo("9"), "game RecordAndFindNextLetter"));
		Assert.EndsWith("pointer 0.00 0.00", Run(DragTo("A")));
	}
	
	[Fact]
	public void HighlightGrowsRedNearTheTargetAndRecordShowsOnlyWithinTheZone()
	{
		Run("levels LoadLevel", "game GetAnswer", "game OpenQuestions", "q1 OnClick");
		// The expected red rises as the pointer nears A: 0.50 at 0.25 away and 0.90 at 0.05, with
		// record shown only at the closer distance.
		Assert.Contains("questions store | phrase \"\" | A=0.50 |", Run(DragTo("A", 0.25f)));
		Assert.Contains("questions record store | phrase \"\" | A=0.90 |", Run(DragTo("A", 0.05f)));
		Assert.Contains("questions store | phrase \"\" |", Run(DragTo("A", 0.1f), "game RecordAndFindNextLetter"));
		Assert.Equal("A", scene.game.nextLetter.name);
	}
	
	[Fact]
	public void ShowBannerShowsAnInterstitialAd()
	{
		Run("game ShowBanner");
		Assert.Contains("Interstitial ad shown for example-interstitial-unit", output.ToString());
	}
	
	[Fact]
	public void StoreButtonOpensTheAndroidLinkAndHidesWhenAndroidIsOff()
	{
		Run("store OnClick");
		Assert.Contains("OpenURL market://details?id=example.board", output.ToString());
		// The flag is set on a second scene before its Load, so its scripts see it when they wake.
		// That Load re-runs every Awake, so static Instance fields point at the second scene's
		// scripts from here on.
		Scene other = new Scene();
		other.Find("store").GetComponent<OpenUrl>().android = false;
		other.Load();
		Assert.False(other.Find("store").activeSelf);
	}
	
	[Fact]
	public void SoundsPlayLoopStopMuteAndTune()
	{
		// Call turns Click and Ambient into clips by name and converts 1.5, 0.5 and true to the
		// parameter types.
		Run("sound PlaySound Click", "sound PlayLoopSound Ambient", "sound SetLoopPitch 1.5", "sound SetLoopVolume 0.5", "sound MuteSounds true");
		Assert.Contains("oneshot plays Click once", output.ToString());
		Assert.Contains("loop plays Ambient looped", output.ToString());
		Assert.True(Source("oneshot").mute && Source("loop").mute);
		Assert.Equal(1.5f, Source("loop").pitch);
		Assert.Equal(0.5f, Source("loop").volume);
		Run("sound StopLoopSound");
		Assert.False(Source("loop").isPlaying);
		Assert.Null(Source("loop").clip);
	}
	
	[Fact]
	public void SharedLoopIsLeftAloneWhilePlayingAndNamedLoopsStopByPostfix()
	{
		// The second play, with no name, is expected to leave Ambient on the shared source. The
		// fourth word names a separate loop object, which is stopped and destroyed by that name.
		Run("sound PlayLoopSound Ambient", "sound PlayLoopSound Click", "sound PlayLoopSound Click 0 wind", "sound StopLoopSound wind");
		Assert.Equal("Ambient", Source("loop").clip.name);
		Assert.Contains("LoopSoundObject_wind plays Click looped", output.ToString());
		Assert.Contains("Destroyed LoopSoundObject_wind", output.ToString());
	}
	
	[Fact]
	public void DelayedLoopStartsAfterItsCountdownAndStopLoopSoundCancelsIt()
	{
		// The frames so far add 0.02 for the play line and 0.5 for the wait, 0.52 seconds, which
		// is short of the 1-second delay; the next wait brings the total to 1.02.
		Run("sound PlayLoopSound Click 1", "wait 0.5");
		Assert.False(Source("loop").isPlaying);
		Run("wait 0.5");
		Assert.True(Source("loop").isPlaying);
		Run("sound StopLoopSound", "sound PlayLoopSound Ambient 1", "sound StopLoopSound", "wait 2");
		Assert.False(Source("loop").isPlaying);
	}
	
	[Fact]
	public void UnknownOrMissingClipPlaysNothingAndWarns()
	{
		// The first line passes a clip named Nope, which is expected to be unknown; the second
		// passes no clip, so Call gives it null.
		Run("sound PlaySound Nope", "sound PlayLoopSound");
		Assert.Contains("Warning: Can't find audioclip with name : Nope", output.ToString());
		Assert.Contains("Warning: Audioclip not attached to script", output.ToString());
		Assert.DoesNotContain(" plays ", output.ToString());
	}
}
