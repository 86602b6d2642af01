/*
 * The three scenes, built in code as Unity would load them from the scene files, which are not in the
 * project. Blank placeholders stand for the missing art: clips with a name and a length, and
 * templates (prefabs). Every public field that a script reads is set, as the scene would set it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Main"] = MainScene;
		Engine.scenes["LevelComplete"] = LevelComplete;
	}

	static void Menu()
	{
		AddCamera();
		AddSounds();
		new GameObject("MenuButtonHandler", typeof(MenuButtonHandler));
		AddAds();
	}

	// The sheep stands at x 0 on the ground, 2 wide, where every falling envelope reaches it.
	static void MainScene()
	{
		AddCamera();
		new GameObject("Activities", typeof(Activities));
		GameObject sheep = Box("Sheep", new Vector3(0, 1, -5), new Vector3(2, 2, 1));
		sheep.tag = "Sheep";
		sheep.AddComponent<Animator>();
		sheep.AddComponent<AudioSource>().clip = Clip("footstep", .2f);
		sheep.AddComponent<Sheep>();
		Box("Ground", new Vector3(0, -.5f, -5), new Vector3(20, 1, 10)).tag = "Ground";
		// Before Main, so that a drop that Main requests is taken in the next frame.
		Bomb bomb = Box("Bomb", new Vector3(0, 7, -5), new Vector3(.5f, .5f, .5f)).AddComponent<Bomb>();
		bomb.sheep = sheep.transform;
		bomb.explosion = Template("Explosion");
		Main main = new GameObject("Main").AddComponent<Main>();
		main.textScore = AddText("Score", typeof(TextScore));
		main.textHeart = AddText("Hearts", typeof(TextHeart));
		main.textLevel = AddText("Level");
		main.heartIcon = new GameObject("HeartIcon").AddComponent<Image>();
		main.hongbaoIcon = new GameObject("HongBaoIcon").AddComponent<Image>();
		main.buttonGoLeft = new GameObject("ButtonGoLeft").AddComponent<Image>();
		main.buttonGoRight = new GameObject("ButtonGoRight").AddComponent<Image>();
		main.textMessage = AddText("SongName");
		main.gold = Template("Gold");
		new GameObject("MainButtonHandler").AddComponent<MainButtonHandler>().panelAnimator = new GameObject("StartPanel").AddComponent<Animator>();
		GameObject hongbao = Template("HongBao", typeof(Rigidbody), typeof(HongBao));
		hongbao.AddComponent<BoxCollider>().size = new Vector3(.5f, .2f, .5f);
		new GameObject("Spawner").AddComponent<Spawner>().hongbao = hongbao;
		AddSounds();
		Touchscreen touchscreen = new GameObject("Touchscreen").AddComponent<Touchscreen>();
		touchscreen.textMessages = new GameObject("Messages").AddComponent<GUIText>();
		touchscreen.starsYellow = Template("StarsYellow", typeof(ParticleSystem), typeof(Stars));
	}

	static void LevelComplete()
	{
		AddCamera();
		AddSounds();
		LevelCompleteManager manager = new GameObject("LevelCompleteManager", typeof(AudioSource)).AddComponent<LevelCompleteManager>();
		manager.textStatus = AddText("Status");
		manager.textBest = AddText("Best");
		manager.textScore = AddText("Score");
		manager.stars = Template("Stars", typeof(ParticleSystem), typeof(Stars));
		new GameObject("LevelCompleteButtonHandler", typeof(LevelCompleteButtonHandler));
		AddAds();
	}

	static void AddCamera()
	{
		new GameObject("Camera", typeof(Camera)).transform.position = new Vector3(0, 1, -10);
	}

	static void AddSounds()
	{
		Sounds sounds = new GameObject("Sounds", typeof(AudioSource)).AddComponent<Sounds>();
		sounds.crashSound = Clip("crash");
		sounds.click = Clip("click");
		sounds.songGongXi = Clip("gongxi", 4);
		sounds.collectSound = Clip("collect");
		sounds.laughSound = Clip("laugh");
		sounds.crySound = Clip("cry");
		sounds.gongxifacaiSound = Clip("gongxifacai");
		sounds.xiniankuaileSound = Clip("xiniankuaile");
		sounds.liondanceSound = Clip("liondance", 1.5f);
		sounds.panelslideSound = Clip("panelslide");
	}

	static void AddAds()
	{
		new GameObject("AdsController").AddComponent<AdsController>().textStatus = AddText("AdStatus");
	}

	static AudioClip Clip(string name, float length = .5f)
	{
		return new AudioClip { name = name, length = length };
	}

	static Text AddText(string name, params Type[] scripts)
	{
		return new GameObject(name, scripts).AddComponent<Text>();
	}

	static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		GameObject box = new GameObject(name);
		box.transform.position = position;
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	// A prefab: kept out of the scene, copied in by Instantiate. A Stars template lasts one second.
	static GameObject Template(string name, params Type[] components)
	{
		GameObject template = new GameObject(name, components);
		Engine.objects.Remove(template);
		if (template.GetComponent<ParticleSystem>())
			template.GetComponent<ParticleSystem>().duration = 1;
		return template;
	}
}
