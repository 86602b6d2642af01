/*
 * Holds the game mode in a static field that other scripts read and set; each frame, IDLE keeps
 * Main.gameOver false and SING keeps Sounds.isSongPlaying true.
 */
using UnityEngine;
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

public class Activities : MonoBehaviour {
	public const int IDLE = 1;
	public const int SING = 2;
	public const int GAME = 3;
	
	public static int activity = IDLE;
	
	void Start () 
	{
	}
	
	void Update () 
	{	
		switch(activity)
		{
			case IDLE:
			{
				Main.gameOver = false;
				break;
			}
			
			case SING:
			{
				Sounds.isSongPlaying = true;
				break;
			}
			
			case GAME:
			{
				break;
			}
		}
	}
}
