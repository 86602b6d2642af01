/*
 * Turns UI button presses into sheep movement and scene actions. Press and release handlers set
 * held flags, and Update turns them into Sheep.GO_LEFT or GO_RIGHT each frame unless the sheep
 * is dead. StartGame starts play, and GoMenu resets state and returns to the menu after half a
 * second.
 */
using UnityEngine;
using System.Collections;

public class MainButtonHandler : MonoBehaviour {
	
	public Animator panelAnimator;
	
	bool isGoLeft;
	bool isGoRight;

	/// <summary>
	/// The panel is shown in GAME mode and hidden in SING mode; in other modes it keeps the
	/// animator's current state.
	/// </summary>
	void Start () 
	{	
		Sounds.playPanelslideSound = true;
		
		//set state
		if(Activities.activity == Activities.GAME)
			panelAnimator.SetBool("isHidden", false);
		else if(Activities.activity == Activities.SING)
			panelAnimator.SetBool("isHidden", true);
	}
	
	public void LeftDown()
	{
		isGoLeft = true;
	}
	
	public void LeftUp()
	{
		isGoLeft = false;
	}
	
	public void RightDown()
	{
		isGoRight = true;	
	}
	
	public void RightUp()
	{
		isGoRight = false;
	}
	
	public void Right()
	{
		Sounds.playClickSound = true;		
		if(!Sheep.isDead)
			Sheep.state = Sheep.GO_RIGHT;
	}	
	
	public void GoMenu()
	{	
		Sounds.playClickSound = true;
		Sheep.reset = true;
		Activities.activity = Activities.IDLE;
		Sounds.reset = true;
		StartCoroutine(LoadMenu());
	}
	
	public void StartGame()
	{
		Sounds.playClickSound = true;
		Activities.activity = Activities.GAME;
		Main.gameOver = false;
		panelAnimator.SetBool("isHidden", true);
		Sounds.playPanelslideSound = true;
		Spawner.startDropping = true;
		Bomb.startDropping = true;
		Sounds.stopLiondanceSound = true;
	}
	
	IEnumerator LoadMenu()
	{		
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel("Menu");
	}
	
	void Update () 
	{
		if(Sheep.isDead)
			return;
		
		if(isGoLeft)
		{
			Sheep.state = Sheep.GO_LEFT;
		}
		
		if(isGoRight)
		{
			Sheep.state = Sheep.GO_RIGHT;
		}
	}
}
