/*
 * Spawns a hongbao prefab every 1.5 s during an active game, while startDropping is set and the
 * game is not over. Each one appears at a random x between -1 and 1, height 5, depth -5.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	public GameObject hongbao;
	float hongbaotimer = 0;
	public static bool startDropping;


	// Use this for initialization
	void Start () {
		startDropping = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(startDropping && Activities.activity == Activities.GAME && !Main.gameOver) {
			// The timer advances only while every condition holds, so a pause keeps the partial
			// count.
			hongbaotimer+=Time.deltaTime;
			if(hongbaotimer > 1.5f) {
				hongbaotimer = 0;
				Instantiate(hongbao,new Vector3(Random.Range(-1f,1f),5, -5), Quaternion.Euler(-90,0,180));
			}

		}



	}
}
