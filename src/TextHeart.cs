/*
 * Other code sets static flags; Update applies them once per frame to the shared life count and
 * shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextHeart : MonoBehaviour
{
    public static int numHeart = 3;
	public static bool resetNumHeart = false;

	public static bool minusHeart = false;

	private Text text;
	// Use this for initialization
	void Start ()
	{
		text = GetComponent<Text>();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(resetNumHeart == true)
		{
			numHeart = 3;
			resetNumHeart = false;
		}

		if(minusHeart == true)
		{
			numHeart--;
			// At zero the count is clamped and the game-over and death flags are raised.
			if(numHeart <= 0)
			{
				numHeart = 0;
                Main.gameOver = true;
                Sheep.isDead = true;
			}
			minusHeart = false;
		}

		if(text != null)
		{
			text.text = string.Empty + numHeart;
		}
	}
}
