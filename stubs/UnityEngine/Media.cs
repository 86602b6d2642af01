/*
 * Stand-in for the Unity engine's media (not the engine itself), plain: a clip is a blank placeholder
 * with a name and a length, an audio source prints what it plays as a speaker would sound it, and an
 * animator, whose controller asset is missing, goes from trigger "TrigX" straight to state X.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}

		public void Stop()
		{
			Console.WriteLine("sound: stop");
		}
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public class Animator : Behaviour
	{
		public string state = "";
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public static int StringToHash(string name)
		{
			return name.GetHashCode();
		}

		public void SetTrigger(string name)
		{
			state = name.Substring("Trig".Length);
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + state) };
		}
	}

	public class ParticleSystem : Component
	{
		public float duration;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}
}
