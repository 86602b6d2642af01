/*
 * Destroys a falling envelope one second after it touches the ground or the sheep; touching the
 * sheep before the ground also scores it and plays sounds.
 */
using UnityEngine;

public class HongBao : MonoBehaviour {
	
	bool isHitGround;
	bool isHitSheep;
	
	void OnCollisionEnter(Collision coll)
	{		
		if(!isHitGround)
		{
			if(coll.gameObject.tag == "Ground")
			{
				Destroy(gameObject, 1f);
				isHitGround = true;
			}
			
			if(!isHitSheep && coll.gameObject.tag == "Sheep")
			{
				Destroy(gameObject, 1f);
				isHitSheep = true;
				Sounds.playCollectSound = true;
				// Range gives 1 to 9, so each voice clip plays one time in nine and none plays six
				// times in nine.
				switch(Random.Range(1, 10))
				{
					case 1:
					{
						Sounds.playLaughSound = true;
						break;
					}
					case 2:
					{
						Sounds.playGongxifacaiSound = true;
						break;
					}
					case 3:
					{
						Sounds.playXiniankuaileSound = true;
						break;
					}
				}
				
				TextScore.addHongBao = true;
			}
		}
	}	
}
