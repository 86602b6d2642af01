/*
 * Menu buttons load the Main scene in sing or envelope mode, or open a promo page after a
 * half-second delay.
 */
using UnityEngine;
using System.Collections;

public class MenuButtonHandler : MonoBehaviour {

	void Start () 
	{		
	}
	
	void Update () 
	{		
	}
	
	public void PlayDance()
	{
		Sounds.playClickSound = true;
		Application.LoadLevel("Main");
		Activities.activity = Activities.SING;
	}
	
	public void PlayHongBao()
	{
		Sounds.playClickSound = true;
		Application.LoadLevel("Main");
		Activities.activity = Activities.GAME;
	}
	
	public void More()
	{		
		Sounds.playClickSound = true;
		StartCoroutine(GamePromo());
	}
	
	IEnumerator GamePromo()
	{
		yield return new WaitForSeconds(.5f);
		Application.OpenURL("http://www.promo.example/gamepromo2.html");
	}
}
