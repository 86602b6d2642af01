/*
 * Other code sets static flags; Update applies them once per frame to the shared score and shows
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextScore : MonoBehaviour
{
    public static int numHongbao = 0;
    public static bool resetNumHongBao = false;

    public static bool addHongBao = false;

    private Text text;
	// Use this for initialization
	void Start ()
	{
        text = GetComponent<Text>();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (resetNumHongBao == true)
        {
            numHongbao = 0;
            resetNumHongBao = false;
        }

        // The reset runs first, so a reset and a pickup in the same frame leave the score at ten.
        if (addHongBao == true)
        {
            numHongbao += 10;
            addHongBao = false;
        }

		if(text != null)
		{
			text.text = string.Empty + numHongbao;
		}
	}
}
