/*
 * Shows the level result and counts the score up from zero. When the count ends, it saves a new
 * best score once with a stars effect, then stops the audio source after half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelCompleteManager : MonoBehaviour {
	
	public Text textStatus;
	public Text textBest;
	public Text textScore;
	public GameObject stars;
	
	float incrementer = 5f;
	
	float stepTimer;
	float animatedScore;
	float score;
	float best;
	string strInc;
	
	AudioSource audioSource;
	bool isLevelCleared;
	bool isCountUpDone;
	
	void Start () 
	{	
		AdsController.showBannerAd = true;
		audioSource = GetComponent<AudioSource>();
		score = TextScore.numHongbao;
		best = PlayerPrefs.GetFloat("HighScore");
		
		//scale incrementer
		incrementer = .005f*score;
	}
	
	void Update () 
	{
		if(TextHeart.numHeart <= 0)
		{
			textStatus.text = "FIREWORKS KNOCK OUT";
		}
		else
		{
			textStatus.text = "LEVEL CLEARED";
			isLevelCleared = true;
		}
		
		//animate score
		if(animatedScore < score)
		{			
			// Each step adds 0.5% of the score and needs more than 0.01 s, so the count-up takes
			// about 200 steps whatever the score; for a score of 400, each step adds 2.
			stepTimer += Time.deltaTime;			
			if(stepTimer > 0.01f)
			{
				stepTimer = 0;
				animatedScore += incrementer;				
			}
		} 
		else
		{
			// Runs once, after the count-up ends; with a score of 0 it runs on the first frame.
			if(!isCountUpDone)
			{
				isCountUpDone = true;
				if(score > best)
				{
					best = score;
					PlayerPrefs.SetFloat("HighScore", best);
					Destroy(Instantiate(stars, new Vector3(0, 1.5f, -8), Quaternion.identity), 5f);
					Sounds.playCollectSound = true;
				}
				
				StartCoroutine(StopAudioSource());
			}
		}
		
		// The last step can overshoot, so animatedScore is clamped to score before it is shown.
		if(textScore)
		{
			//check
			if(animatedScore > score)
				animatedScore = score;
			
			textBest.text 		= "BEST: " + best;
			textScore.text 		= "SCORE: " + string.Format("{0:0}", animatedScore);
		}		
	}
	
	IEnumerator StopAudioSource()
	{
		yield return new WaitForSeconds(.5f);
		audioSource.audio.Stop();
	}
}
