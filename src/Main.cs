/*
 * Runs the HUD and level flow in the Main scene. In GAME mode it shows the controls and requests
 * bomb drops on random frames. Once the envelope count reaches currentLevel times 200, it sets
 * gameOver, rains gold and loads the level-complete scene after a delay. Other modes hide the HUD.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Main : MonoBehaviour {
	
	public Text textScore;
	public Text textHeart;
	public Text textLevel;
	
	public Image heartIcon;
	public Image hongbaoIcon;
	public Image buttonGoLeft;
	public Image buttonGoRight;
	
	public Text textMessage;
	public GameObject gold;
	
	public static bool clearText;
	public static float myGravity;
	
	public static int currentLevel = 1;
	
	public static bool gameOver;
	
	int gameDrop;
	bool isGameOverDone;
	float goldtimer;	
	
	void Start () 
	{		
		gameOver = false;
		isGameOverDone = false;
	}
	
	void Update () 
	{		
		if(!Application.loadedLevelName.Equals("Main"))
			return;
		
		switch (Activities.activity)
		{
			case Activities.GAME:
			{
				textScore.enabled = true;
				textHeart.enabled = true;
				textLevel.enabled = true;
				hongbaoIcon.enabled = true;
				heartIcon.enabled = true;
				buttonGoLeft.enabled = true;
				buttonGoRight.enabled = true;	
				
				// Level 1 ends at 200 envelopes and level 3 at 600.
				if(TextScore.numHongbao >= (currentLevel*200))
				{
					gameOver = true;
					goldtimer += Time.deltaTime;				
					if(goldtimer > 0.1f)
					{
						goldtimer = 0;
						Instantiate(gold, new Vector3(Random.Range(-2f, 2f), 2f, -3), Quaternion.Euler(270, 0, 0));
					}
				}
				else
				{				
					// Range gives 1 to 99, so a drop is requested on about one frame in 99. Values
					// 1 to 3 leave the flag as it was, and every other value clears it.
					gameDrop = Random.Range(1, 100);				
					if(gameDrop == 1 || gameDrop == 2 || gameDrop == 3)
					{
						
					}
					else if(gameDrop == 99)
					{
						Bomb.initRigidBody = true;
					}
					else
					{
						Bomb.initRigidBody = false;
					}
				}	
				
				//game over
				if(!isGameOverDone && gameOver)
				{
					isGameOverDone = true;
					Sounds.playLiondanceSound = true;
					StartCoroutine(GameOver());
				}	
				
				break;
			}
			
			default:
			{	
				textScore.enabled = false;
				textHeart.enabled = false;
				textLevel.enabled = false;
				hongbaoIcon.enabled = false;
				heartIcon.enabled = false;
				buttonGoLeft.enabled = false;
				buttonGoRight.enabled = false;
				break;
			}
		}		
		
		if(clearText)
		{
			clearText = false;
			textMessage.text = "";
		}
		
		if(textMessage != null && Sounds.isSongPlaying)
		{
			textMessage.text = Sounds.GetCurrentSongName();
		}
		
		if(textLevel != null && Activities.activity == Activities.GAME)
		{
			textLevel.text = "LVL " + currentLevel;
		}
	}
	
	IEnumerator GameOver()
	{
		// Waits the level number plus 3 seconds, capped at 10: level 1 waits 4 s, and level 7 and
		// above wait 10 s.
		float duration = currentLevel + 3f;
		
		if(duration > 10f)
			duration = 10f;
		
		yield return new WaitForSeconds(duration);
		Application.LoadLevel("LevelComplete");
	}
}
