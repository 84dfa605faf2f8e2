// Plays the part of the engine's scene, which is not written: builds level 0 as the scripts in src/
// expect to find it, each public field set as the engine's inspector would. Art is blank.
using System;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Kept across loads, so each reload of level 0 reuses the same two-minute clip instead of
	/// building it again.
	/// </summary>
	static AudioClip music;

	public static void Build()
	{
		GameObject player = new GameObject("First Person Controller");
		player.transform.position = new Vector3(0, 1, 0);
		// Both off until EnableMovement switches them on.
		player.AddComponent<CharacterController>().enabled = false;
		player.AddComponent<EnableMovement>();
		// EAT also starts off.
		EAT eat = Off<EAT>(player);
		// The first AudioSource on the player: component lookups return the first match, so
		// transform.audio finds this one and not inputAudio or loseAudio.
		player.AddComponent<AudioSource>();
		eat.inputAudio = player.AddComponent<AudioSource>();
		eat.loseAudio = player.AddComponent<AudioSource>();
		eat.loseAudio.clip = Silence("lose");
		eat.eat = Clips("eat");
		eat.clips = Clips("drop");
		eat.anyKey = Clips("key");
		eat.respawn = Clips("respawn");
		eat.listImages = new Texture2D[] { Blank("ramp 1"), Blank("ramp 2"), Blank("ramp 3") };

		// 0.9 above the player; a child's position follows its parent, so the camera moves with
		// the player.
		GameObject camera = Child("Main Camera", player, new Vector3(0, 0.9f, 0));
		// Camera.main is the first enabled camera whose object carries this tag, and this camera
		// joins the scene before Main Camera 2.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		eat.vignetting = Off<Vignetting>(camera);
		eat.vortexEffect = Off<VortexEffect>(camera);
		eat.crease = Off<Crease>(camera);
		eat.motionBlur = Off<MotionBlur>(camera);
		eat.noiseEffect = Off<NoiseEffect>(camera);
		eat.noiseEffect.grainIntensityMin = 0.1f;
		eat.noiseEffect.grainIntensityMax = 0.2f;
		camera.AddComponent<BitNoise>();
		eat.sunShafts = Off<SunShafts>(camera);
		eat.globalFog = Off<GlobalFog>(camera);
		eat.blurEffect = Off<BlurEffect>(camera);
		eat.dof = Off<DepthOfFieldScatter>(camera);
		eat.grayscale = Off<GrayscaleEffect>(camera);
		eat.glow = Off<GlowEffect>(camera);
		eat.fisheye = Off<Fisheye>(camera);
		Child("PlayerDaFuck", player, new Vector3()).AddComponent<ParticleSystem>();

		// Tagged the same but off, so it becomes Camera.main only when it is enabled and Main
		// Camera is not.
		GameObject camera2 = new GameObject("Main Camera 2") { tag = "MainCamera" };
		Off<Camera>(camera2);

		GameObject musique = new GameObject("Musique");
		AudioSource song = musique.AddComponent<AudioSource>();
		// Builds the music on the first load only.
		song.clip = music = music ?? Music();
		// Play marks Time.time as the clip's start, which on the first load is 0 because Load
		// resets the clock before building.
		song.Play();
		musique.AddComponent<GetVolume>();

		GameObject fps = new GameObject("FPS");
		fps.AddComponent<GUIText>();
		fps.AddComponent<AudioSource>();
		fps.AddComponent<FPSMeter>();
		new GameObject("InterfaceShit").AddComponent<Rectangles>().style = new GUIStyle();
		Rectangles2 form = new GameObject("InterfaceShit2").AddComponent<Rectangles2>();
		form.style = new GUIStyle();
		form.formText1 = "Form: 0";

		GameObject plane = new GameObject("Plane");
		plane.AddComponent<Renderer>();
		RenderPlane flicker = plane.AddComponent<RenderPlane>();
		// Twelve empty slots, with no textures in them.
		flicker.anim = new Texture2D[12];
		flicker.blue = Blank("blue");
		flicker.yellow = Blank("yellow");
		flicker.green = Blank("green");
		flicker.black = Blank("black");
		flicker.cyan = Blank("cyan");
		flicker.red = Blank("red");
		flicker.dGreen = Blank("dGreen");
		flicker.purple = Blank("purple");
		flicker.dirtyYellow = Blank("dirtyYellow");
		flicker.pink = Blank("pink");
		flicker.brown = Blank("brown");

		GameObject floor = new GameObject("Floor");
		floor.AddComponent<Renderer>();
		// The floor holds the same GlobalFog that EAT switches.
		floor.AddComponent<FloorColor>().globalFog = eat.globalFog;
		new GameObject("Pyramid").AddComponent<RotatePyramid>();
		new GameObject("Shrinker").AddComponent<Shrink>();
		new GameObject("Bit").AddComponent<BitTrip>();
		GameObject text = new GameObject("Text");
		text.transform.position = new Vector3(0, 0, 5);
		text.AddComponent<Renderer>();
		text.AddComponent<TextPos>();
		GameObject mouse = new GameObject("Mouse");
		mouse.AddComponent<AudioSource>();
		mouse.AddComponent<TheMouse>();

		GameObject spawner = new GameObject("Spawner");
		// Small sits at height 0.5 with scale 1; Mid, Big and Biggest sit at 0 with scales 2, 3
		// and 4. Move reaches an object within 0.5 plus half its largest scale, so Biggest is hit
		// up to 2.5 away.
		spawner.AddComponent<SpawnFood>().small = Food("Small", 0.5f, 1, typeof(GoSmall));
		spawner.AddComponent<SpawnMid>().mid = Food("Mid", 0, 2, typeof(GoMid));
		spawner.AddComponent<SpawnBig>().big = Food("Big", 0, 3, typeof(GoBig));
		spawner.AddComponent<SpawnBiggest>().biggest = Food("Biggest", 0, 4, typeof(GoBiggest));
	}

	/// <summary>
	/// Adds the behaviour and switches it off before returning it.
	/// </summary>
	static T Off<T>(GameObject owner) where T : Behaviour
	{
		T behaviour = owner.AddComponent<T>();
		behaviour.enabled = false;
		return behaviour;
	}

	static GameObject Child(string name, GameObject parent, Vector3 offset)
	{
		GameObject child = new GameObject(name);
		// The parent is set before the offset, so localPosition is measured from the parent.
		child.transform.parent = parent.transform;
		child.transform.localPosition = offset;
		return child;
	}

	static GameObject Food(string name, float y, float scale, Type expiry)
	{
		// A prefab stays out of the scene, so it gets no frames and Find can't return it; only its
		// instantiated copies act.
		GameObject food = Engine.Prefab(name);
		food.transform.position = new Vector3(0, y, 0);
		food.transform.localScale = new Vector3(scale, scale, scale);
		// The BoxCollider is what lets Move hit a copy.
		food.AddComponent<BoxCollider>();
		food.AddComponent(expiry);
		// Small gets PositionFood; the other three get an Animation and LoopAni instead.
		if(name == "Small")
			food.AddComponent<PositionFood>();
		else
		{
			food.AddComponent<Animation>();
			food.AddComponent<LoopAni>();
		}
		return food;
	}

	static Texture2D Blank(string name) { return new Texture2D(1, 1) { name = name }; }
	/// <summary>
	/// 8000 samples at 8000 Hz in one channel make one silent second.
	/// </summary>
	static AudioClip Silence(string name) { return AudioClip.Create(name, 8000, 1, 8000, false); }
	static AudioClip[] Clips(string name) { return new AudioClip[] { Silence(name + " 1"), Silence(name + " 2"), Silence(name + " 3") }; }

	// Two minutes at 8 kHz: two quiet seconds (RMS 0.07), then two loud ones (RMS 0.57), and so on.
	static AudioClip Music()
	{
		const int rate = 8000;
		float[] samples = new float[rate * 120];
		for(int i = 0; i < samples.Length; i++)
			samples[i] = (i / rate % 4 < 2 ? 0.1f : 0.8f) * (float) Math.Sin(i * 2 * Math.PI * 220 / rate);
		AudioClip clip = AudioClip.Create("music", samples.Length, 1, rate, false);
		clip.SetData(samples, 0);
		return clip;
	}
}
