using UnityEngine;
using System.Collections;

public class Touchscreen : MonoBehaviour {

	public GUIText textMessages;
	int exitCount = 0;
	public static bool isBackButtonPressed = false;
	public GameObject starsYellow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//Detect when the user has pressed the back button
		if (Input.GetKeyDown(KeyCode.Escape)) {
			exitCount++;
			if(exitCount<2) {
				isBackButtonPressed = true;
				textMessages.text = "TAP BACK BUTTON AGAIN TO QUIT";
				
			}
			else {
				Application.Quit();
				return;
			}
			
		}
		
		
		foreach (Touch touch in Input.touches)
		{
			//check which object has been clicked
			if (touch.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit) && hit.collider.gameObject.tag == "Sheep")
				{
					StartCoroutine(SheepGotHit(0.5f));
					Instantiate(starsYellow, hit.point, Quaternion.identity);

				}
				
				
			}
			
		}
	}

	IEnumerator SheepGotHit(float time) {
		Sounds.playCrashSound = true;
		Sounds.playLaughSound = true;
		Sheep.state = Sheep.GOT_HIT;
		yield return new WaitForSeconds(time);
		if(Sounds.isSongPlaying)
			Sheep.state = Sheep.SING;
		else
			Sheep.state = Sheep.IDLE;
	}

	

	
}
