// One test for each thing the game does, each started as the player starts it.
using System;
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void DanceSingsTheSongThenGoesBackToIdle()
	{
		Play.Start();
		Play.Do("PlayDance");
		string status = Play.Wait(.1f);
		Assert.StartsWith("Main | mode SING | panel hidden", status);
		Assert.Contains("\"GONG XI\"", status);
		Assert.False(Play.Find<Main>().textHeart.enabled);
		Assert.Contains("sound: gongxi", Play.Output);
		Play.Wait(1.5f);
		// The stub Animator's state is the last trigger's name without "Trig", so one of the three
		// dance moves must be running at this point.
		Assert.Contains(Play.Find<Sheep>().GetComponent<Animator>().state, new[] { "HandsUp", "Swing", "Walk" });
		Assert.Contains("SING", Play.Wait(1.2f));
		status = Play.Wait(.3f);
		Assert.StartsWith("Main | mode IDLE", status);
		Assert.Equal(Sheep.IDLE, Sheep.state);
		Assert.DoesNotContain("GONG XI", status);
	}

	[Fact]
	public void ACaughtEnvelopeScoresTenAndVanishesASecondLater()
	{
		Play.Start();
		Assert.StartsWith("Main | mode GAME | panel shown", Play.Do("PlayHongBao"));
		string status = Play.Do("StartGame");
		Bomb.startDropping = false;
		Assert.Contains("mode GAME | panel hidden", status);
		Assert.EndsWith("| \"0\" | \"3\" | \"LVL 1\"", status);
		Assert.True(Play.Until(() => TextScore.numHongbao == 10, 5));
		Assert.Contains("sound: collect", Play.Output);
		HongBao caught = Play.Find<HongBao>();
		Play.Wait(.9f);
		// Object's bool conversion is true only while the object is not destroyed; the waits on
		// either side of one second check that the caught envelope goes with its delayed Destroy,
		// which the stub carries out at the end of the first frame once the delay is due.
		Assert.True(caught);
		Play.Wait(.2f);
		Assert.False(caught);
	}

	[Fact]
	public void HoldingLeftWalksTheSheepWithFootsteps()
	{
		Play.StartMain();
		Play.Do("LeftDown");
		Play.Wait(1);
		Assert.InRange(Play.SheepX, -2.1f, -1.9f);
		Assert.Equal("Walk", Play.Find<Sheep>().GetComponent<Animator>().state);
		Assert.Contains("sound: footstep", Play.Output);
		Play.Do("LeftUp");
		Play.Wait(.3f);
		float stopped = Play.SheepX;
		Play.Wait(.5f);
		Assert.Equal(stopped, Play.SheepX);
		Play.Do("Right");
		Play.Wait(.3f);
		Assert.True(Play.SheepX > stopped);
	}

	[Fact]
	public void ABombOnTheSheepExplodesAndCostsAHeart()
	{
		Play.StartGame();
		Bomb.initRigidBody = true;
		Assert.True(Play.Until(() => TextHeart.numHeart == 2, 2));
		Play.Wait(.1f);
		Assert.Equal(Sheep.HIT_BOMB, Sheep.state);
		Assert.Equal("GotHit", Play.Find<Sheep>().GetComponent<Animator>().state);
		// The crash must be printed directly before the cry, one line apart.
		Assert.Contains("sound: crash" + Environment.NewLine + "sound: cry", Play.Output);
		Assert.NotNull(Play.Named("Explosion(Clone)"));
	}

	[Fact]
	public void ReachingTheTargetRainsGoldAndOpensLevelComplete()
	{
		Play.StartGame();
		// Ten short of 200, so one more caught envelope, worth ten as the test above checks,
		// reaches the target.
		TextScore.numHongbao = 190;
		Assert.True(Play.Until(() => Main.gameOver, 5));
		Assert.Equal(200, TextScore.numHongbao);
		// The waits of 3.9 and then 0.2 seconds bracket about four seconds between game over and
		// the load of LevelComplete; Application.LoadLevel in the stub only takes effect at the
		// end of a frame.
		Play.Wait(3.9f);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.True(Engine.objects.FindAll(o => o.name == "Gold(Clone)").Count > 30);
		Assert.True(Play.Count("sound: liondance") >= 2);
		Play.Wait(.2f);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteCountsTheScoreAndSavesANewBest()
	{
		Play.Start();
		// PlayerPrefs is written to a file, so the best of 100 has to be set before the scene
		// reads it.
		PlayerPrefs.SetFloat("HighScore", 100);
		TextScore.numHongbao = 200;
		Host.Start("LevelComplete");
		string status = Play.Wait(1);
		Assert.Contains("\"LEVEL CLEARED\" | \"BEST: 100\"", status);
		// One second in, the shown score is still a two-digit number counting up toward 200.
		Assert.Matches("\"SCORE: [1-9][0-9]\"", status);
		Assert.Contains("ads: banner shown", Play.Output);
		Assert.True(Play.Until(() => Play.Named("Stars(Clone)") != null, 3));
		Assert.Contains("\"BEST: 200\" | \"SCORE: 200\"", Play.Wait(.1f));
		Assert.Equal(200, PlayerPrefs.GetFloat("HighScore"));
		Assert.Contains("sound: collect", Play.Output);
		Assert.DoesNotContain("sound: stop", Play.Output);
		Play.Wait(.5f);
		Assert.Contains("sound: stop", Play.Output);
	}

	[Fact]
	public void LevelButtonsGoToTheNextLevelHomeAndThePromoPage()
	{
		Play.Start();
		// Hearts are set to zero so that the 3 after NextLevel shows they are refilled.
		TextHeart.numHeart = 0;
		Host.Start("LevelComplete");
		Play.Do("More");
		Play.Wait(.6f);
		Assert.Contains("page: http://www.promo.example/gamepromo2.html", Play.Output);
		string status = Play.Do("NextLevel");
		Assert.StartsWith("Main | mode GAME | panel shown", status);
		Assert.EndsWith("| \"3\" | \"LVL 2\"", status);
		Host.Start("LevelComplete");
		Assert.StartsWith("Menu", Play.Do("Home"));
	}

	[Fact]
	public void MenuMoreOpensThePromoPageAfterHalfASecond()
	{
		Play.Start();
		Play.Do("More");
		// The waits of 0.4 and then 0.2 seconds bracket the half-second delay before OpenURL
		// prints the page.
		Play.Wait(.4f);
		Assert.DoesNotContain("page:", Play.Output);
		Play.Wait(.2f);
		Assert.Contains("page: http://www.promo.example/gamepromo2.html", Play.Output);
	}

	[Fact]
	public void GoMenuResetsTheSongAndTheSheepThenOpensTheMenu()
	{
		Play.Start();
		Play.Do("PlayDance");
		Play.Wait(1);
		Assert.StartsWith("Main | mode IDLE", Play.Do("GoMenu"));
		Assert.False(Sounds.isSongPlaying);
		Assert.Equal(Sheep.IDLE, Sheep.state);
		Assert.DoesNotContain("GONG XI", Play.Wait(.4f));
		Assert.StartsWith("Menu", Play.Wait(.2f));
	}

	[Fact]
	public void TouchingTheSheepMakesItReelThenSingAgain()
	{
		Play.Start();
		Play.Do("PlayDance");
		Play.Wait(.5f);
		// Touch 400 240 is the centre of the stub's 800 by 480 screen; its ray runs from the
		// camera at (0, 1, -10) along +z, misses the ground, whose top is at y 0, and hits the
		// sheep's front face at (0, 1, -6).
		Assert.Contains("sheep x=0.00 GOT_HIT", Play.Do("touch 400 240"));
		Play.Wait(.1f);
		Assert.Contains("sound: laugh" + Environment.NewLine + "sound: crash", Play.Output);
		Vector3 stars = Play.Named("StarsYellow(Clone)").transform.position;
		Assert.Equal((0f, 1f, -5.5f), (stars.x, stars.y, stars.z));
		Play.Wait(.5f);
		Assert.Equal(Sheep.SING, Sheep.state);
	}

	[Fact]
	public void BackOnceWarnsAndTwiceQuits()
	{
		Play.StartMain();
		// Escape is held for a single frame only, so a second back is needed before the game
		// quits.
		Assert.Contains("\"TAP BACK BUTTON AGAIN TO QUIT\"", Play.Do("back"));
		Assert.False(Engine.quit);
		Play.Do("back");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsLoadShowCloseAndGoWithTheScene()
	{
		Play.Start();
		// Status lists the text of every enabled Text and GUIText, which here includes the
		// AdStatus text.
		Assert.Contains("\"Interstitial Ad Loaded\"", Host.Status());
		Assert.Contains("ads: banner loaded", Play.Output);
		Assert.Contains("ads: interstitial 1 shown", Play.Output);
		AdsController.hideBannerAd = true;
		Play.Wait(.1f);
		Assert.Equal(1, Play.Count("ads: banner hidden"));
		Play.Do("closead");
		// Closing fires AdClosed, and the destroy of the first interstitial must come directly
		// before the load of a new one.
		Assert.Contains("ads: interstitial 1 destroyed" + Environment.NewLine + "ads: interstitial 2 loaded", Play.Output);
		Play.Do("PlayHongBao");
		// Loading Main destroys every Menu object, and both ads are destroyed with them.
		Assert.Contains("ads: interstitial 2 destroyed", Play.Output);
		Assert.Contains("ads: banner destroyed", Play.Output);
	}
}
