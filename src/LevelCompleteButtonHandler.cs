/*
 * Handles the level-complete buttons: go to the next level, open a promo page after a half-second
 * delay, or return to the menu.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteButtonHandler : MonoBehaviour {
	
	public void NextLevel()
	{
		Sounds.playClickSound = true;
		Activities.activity = Activities.GAME;
		Main.gameOver = false;
		// Raising the level raises Main's target, which is currentLevel times 200 envelopes.
		Main.currentLevel++;
		TextHeart.resetNumHeart = true;
		Sheep.reset = true;
		Application.LoadLevel("Main");
	}
	
	public void More()
	{
		Sounds.playClickSound = true;
		StartCoroutine(GamePromo());
	}
	
	public void Home()
	{
		Sounds.playClickSound = true;
		Application.LoadLevel("Menu");
	}
	
	IEnumerator GamePromo()
	{
		yield return new WaitForSeconds(.5f);
		Application.OpenURL("http://www.promo.example/gamepromo2.html");
	}
}
