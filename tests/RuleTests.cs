// The rules that the jobs rest on, related cases grouped.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact restarts the host through Play, which puts the game's static fields back as a new
/// program has them, so tests set statics after starting and never depend on each other's order.
/// </summary>
public class RuleTests
{
	[Fact]
	public void TheTargetAndTheWaitGrowWithTheLevelUpToTenSeconds()
	{
		Play.StartGame();
		// Level 2 with 200 envelopes does not end the game after half a second; 400 does, and
		// LevelComplete then opens after 5 seconds, while level 8 needs 1600 and waits 10.
		Main.currentLevel = 2;
		TextScore.numHongbao = 200;
		Play.Wait(.5f);
		Assert.False(Main.gameOver);
		TextScore.numHongbao = 400;
		LevelCompleteOpensAfter(5);

		Play.StartGame();
		Main.currentLevel = 8;
		TextScore.numHongbao = 1600;
		LevelCompleteOpensAfter(10);
	}

	/// <summary>
	/// Game over must come within .1 s. For 5 seconds, the scene is still Main at about 5.0 s and
	/// has become LevelComplete by 5.2 s.
	/// </summary>
	static void LevelCompleteOpensAfter(float seconds)
	{
		Assert.True(Play.Until(() => Main.gameOver, .1f));
		Play.Wait(seconds - .1f);
		Assert.Equal("Main", Application.loadedLevelName);
		Play.Wait(.2f);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void ABombOnTheGroundGoesBackUpAndTheLastHeartKnocksOut()
	{
		Play.StartGame();
		Transform bomb = Play.Find<Bomb>().transform;
		Bomb.initRigidBody = true;
		Play.Do("LeftDown");
		// Holding left keeps the sheep away while the bomb falls below .5; once it lands, it must
		// climb above 6.5 within a second with all 3 hearts kept.
		Assert.True(Play.Until(() => bomb.position.y < .5f, 2));
		Play.Do("LeftUp");
		Assert.True(Play.Until(() => bomb.position.y > 6.5f, 1));
		Assert.Equal(3, TextHeart.numHeart);

		// Back where the bomb starts, so that a bomb put back while falling hits it too.
		Sheep.reset = true;
		TextHeart.numHeart = 1;
		// The assignment inside the condition sets initRigidBody on every frame checked, so the
		// bomb keeps being put back until the last heart is lost.
		Assert.True(Play.Until(() => (Bomb.initRigidBody = true) && Main.gameOver, 4));
		Assert.Equal(0, TextHeart.numHeart);
		Play.Wait(1);
		Assert.Equal(Sheep.DIE, Sheep.state);
		Assert.Contains("sound: liondance", Play.Output);
		Assert.True(Play.Until(() => Application.loadedLevelName == "LevelComplete", 4));
		Assert.Contains("\"FIREWORKS KNOCK OUT\"", Play.Wait(.1f));
	}

	[Fact]
	public void AnEnvelopeOnTheGroundScoresNothingAndVanishes()
	{
		Play.StartGame();
		Bomb.startDropping = false;
		Assert.True(Play.Until(() => Play.Find<HongBao>() != null, 2));
		Transform envelope = Play.Find<HongBao>().transform;
		float x = envelope.position.x;
		// The sheep walks away from the envelope's side so that it lands: with x at 2, it goes
		// Left and then comes back Right.
		string away = x >= 0 ? "Left" : "Right", back = x >= 0 ? "Right" : "Left";
		Play.Do(away + "Down");
		Assert.True(Play.Until(() => Math.Abs(Play.SheepX - x) > 1.3f, 1));
		Play.Do(away + "Up");
		Assert.True(Play.Until(() => envelope.position.y < .2f, 1));
		// The sheep walks into it within its last second.
		Play.Do(back + "Down");
		Play.Wait(.9f);
		Assert.Equal(0, TextScore.numHongbao);
		Play.Wait(.2f);
		Assert.False(envelope.gameObject);
	}

	[Fact]
	public void ANewBestIsSavedOnlyWhenItBeatsTheOld()
	{
		Play.Start();
		// The old best of 300 beats the score of 200, so it stays stored, with no stars and no
		// collect sound.
		PlayerPrefs.SetFloat("HighScore", 300);
		TextScore.numHongbao = 200;
		Host.Start("LevelComplete");
		Assert.Contains("\"BEST: 300\" | \"SCORE: 200\"", Play.Wait(4));
		Assert.Equal(300, PlayerPrefs.GetFloat("HighScore"));
		Assert.Null(Play.Named("Stars(Clone)"));
		Assert.DoesNotContain("sound: collect", Play.Output);
	}

	[Fact]
	public void TheSheepStopsAtTheBorderAndADeadSheepDoesNotMove()
	{
		Play.StartMain();
		Play.Do("RightDown");
		Play.Wait(3);
		float border = Play.SheepX;
		// After 3 seconds of holding right, the sheep sits at the border. It stays there, and once
		// dead, holding left moves nothing.
		Assert.InRange(border, 4.8f, 4.9f);
		Play.Wait(1);
		Assert.Equal(border, Play.SheepX);
		Play.Do("RightUp");
		Sheep.isDead = true;
		Play.Do("LeftDown");
		Play.Wait(1);
		Assert.Equal(border, Play.SheepX);
	}

	[Fact]
	public void ATouchBesideTheSheepDoesNothing()
	{
		Play.StartMain();
		// A touch at (400, 50) misses the sheep, which stays idle with no crash sound or yellow
		// stars.
		Play.Do("touch 400 50");
		Play.Wait(.6f);
		Assert.Equal(Sheep.IDLE, Sheep.state);
		Assert.DoesNotContain("sound: crash", Play.Output);
		Assert.Null(Play.Named("StarsYellow(Clone)"));
	}
}
