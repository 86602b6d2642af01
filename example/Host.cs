/*
 * The example's host: plays Unity's part around the game. It starts a scene, turns one command a
 * line into the player's input and frames (README lists them), and tells the screen in a status line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public const float Step = 1f / 60;

	public static void Start(string scene)
	{
		Scenes.Register();
		Engine.LoadLevel(scene);
		Frame();
	}

	public static string Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		bool Takes(int count) => numbers.Length == count && numbers.All(float.IsFinite);
		switch (words.FirstOrDefault())
		{
			case "wait" when Takes(1):
				for (int frame = (int)Math.Round(numbers[0] / Step); frame > 0 && !Engine.quit; frame--)
					Frame();
				break;
			case "touch" when Takes(2):
				Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector3(numbers[0], numbers[1], 0) } };
				Frame();
				break;
			case "back" when Takes(0):
				Input.keyDown = KeyCode.Escape;
				Frame();
				break;
			case "closead" when Takes(0):
				if (!InterstitialAd.CloseShown())
					return "no interstitial is shown";
				break;
			default:
				// A button's method name: the public method of the scene's script that has it.
				MonoBehaviour script = words.Length != 1 ? null : UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => Button(s, words[0]) != null);
				if (script == null)
					return "unknown command here: " + line;
				Button(script, words[0]).Invoke(script, null);
				Frame();
				break;
		}
		return Status();
	}

	public static string Status()
	{
		string status = Application.loadedLevelName + " | mode " + Name(typeof(Activities), Activities.activity);
		MainButtonHandler buttons = UnityEngine.Object.FindObjectOfType<MainButtonHandler>();
		if (buttons)
			status += string.Format(CultureInfo.InvariantCulture, " | panel {0} | sheep x={1:0.00} {2} | bomb y={3:0.00}",
				buttons.panelAnimator.GetBool("isHidden") ? "hidden" : "shown", UnityEngine.Object.FindObjectOfType<Sheep>().transform.position.x,
				Name(typeof(Sheep), Sheep.state), UnityEngine.Object.FindObjectOfType<Bomb>().transform.position.y);
		foreach (Behaviour shown in UnityEngine.Object.FindObjectsOfType<Behaviour>().Where(b => b.enabled))
		{
			string text = shown is Text ? ((Text)shown).text : shown is GUIText ? ((GUIText)shown).text : "";
			if (text != "")
				status += " | \"" + text + "\"";
		}
		return status;
	}

	// One frame; a scene that it loads shows its first frame too, before the player can act on it.
	static void Frame()
	{
		string scene = Application.loadedLevelName;
		Engine.Frame(Step);
		if (Application.loadedLevelName != scene)
			Engine.Frame(Step);
	}

	static MethodInfo Button(MonoBehaviour script, string name)
	{
		return script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
	}

	static string Name(Type type, int value)
	{
		FieldInfo constant = type.GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetValue(null) == value);
		return constant != null ? constant.Name : value.ToString();
	}
}
