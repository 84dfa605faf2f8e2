// The start: loads level 0 and plays one scripted session on the stand-in engine's simulated clock,
// printing what the screen shows and a line for each thing it does. Everything it prints is what
// the scripts in src/ computed; the dice are seeded so that a run can be repeated.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Length of one frame at 60 frames a second; sixty such frames advance Time.time by one
	/// second.
	/// </summary>
	const float Fps60 = 1f / 60;
	/// <summary>
	/// The screen line printed last, so Frames prints the labels only on frames where their joined
	/// text changes.
	/// </summary>
	static string shown = "";
	/// <summary>
	/// Each clone seen in the scene, keyed by the object, with the Time.time of the frame that
	/// first saw it.
	/// </summary>
	static readonly Dictionary<GameObject, float> food = new Dictionary<GameObject, float>();
	/// <summary>
	/// Names of clones that went away more than a second after they spawned; as a set of names,
	/// several clones with one name count once.
	/// </summary>
	static readonly HashSet<string> expired = new HashSet<string>();
	/// <summary>
	/// Set by Find, and set again after each reload, because a reload builds new objects and the
	/// old ones compare equal to null.
	/// </summary>
	static GameObject player;
	static EAT eat;
	static CharacterController controller;

	static void Main()
	{
		// Seeded before the level loads, so that any dice the scripts throw from Awake on come out
		// the same in every run.
		UnityEngine.Random.seed = 7;
		Engine.Load(Scene.Build);
		// Must follow Load, since Find looks the player up in the scene that Load built.
		Find();
		Say("level 0 loaded; cursor shown: " + Screen.showCursor);
		Frames(60, Fps60);
		Transform text = GameObject.Find("Text").transform;
		Say($"text at x {text.position.x:f2}, render queue {text.renderer.sharedMaterial.renderQueue}");
		Quaternion turn = GameObject.Find("Pyramid").transform.localRotation;
		// The turn angle is 2·acos(|w|); Math.Min keeps rounding from pushing |w| past 1, where
		// Acos gives NaN. For w = 0.966 this prints about 30.0.
		Say($"pyramid turned {2 * Math.Acos(Math.Min(1, Math.Abs(turn.w))) * 180 / Math.PI:f1} degrees; shrinker scale {GameObject.Find("Shrinker").transform.localScale}; floor {GameObject.Find("Floor").transform.renderer.material.color}");

		Tap(KeyCode.W);
		Say($"W released: controller {controller.enabled}, EAT {eat.enabled}");

		// The engine names each copy after its prefab with "(Clone)" added, so these names find
		// spawned food.
		List<string> left = new List<string> { "Small(Clone)", "Mid(Clone)", "Big(Clone)", "Biggest(Clone)" };
		// A kind leaves the list only once a copy of it was found and moved onto; kinds not
		// spawned yet are looked for again on the next frame.
		while(left.Count > 0)
		{
			Frames(1, Fps60);
			foreach(string kind in left.ToArray())
			{
				GameObject target = GameObject.Find(kind);
				if(target == null)
					continue;
				int before = eat.foodEaten;
				Vector3 to = target.transform.position - player.transform.position;
				// Moves level, keeping the player's height; Move then calls
				// OnControllerColliderHit for each collider within reach of the new position, so
				// Form after the move shows what that hit did.
				controller.Move(new Vector3(to.x, 0, to.z));
				Say($"Move onto {kind} at {target.transform.position}: player at {player.transform.position}, Form {before} -> {eat.foodEaten}, clip {player.transform.audio.clip?.name}");
				left.Remove(kind);
			}
		}

		// Drops copies, keeping one point, until the glow has flashed.
		bool flashed = false;
		// Stops once one point is left; otherwise it keeps dropping until at least two drops are
		// done and the glow has flashed at least once.
		for(int drops = 0; eat.foodEaten > 1 && (drops < 2 || !flashed); drops++)
		{
			Behaviour[] effects = { eat.vignetting, eat.vortexEffect, eat.crease, eat.motionBlur, eat.noiseEffect, eat.sunShafts, eat.globalFog, eat.blurEffect, eat.dof, eat.grayscale, eat.glow, eat.fisheye };
			// Each effect's enabled flag before the tap, compared afterwards to find the one the
			// drop switched.
			bool[] before = effects.Select(e => e.enabled).ToArray();
			int points = eat.foodEaten;
			Tap(KeyCode.Space);
			// Taken as the copy just dropped.
			GameObject copy = eat.myDict.Values.Last();
			// The glow counts too while goGlow is set, even when its enabled flag did not change.
			Behaviour effect = effects.Where((e, i) => e.enabled != before[i] || e == eat.glow && eat.goGlow).FirstOrDefault();
			Say($"Space released: Form {points} -> {eat.foodEaten}; {copy.name} at {copy.transform.position}, unparented {copy.transform.parent == null}, scale {copy.transform.localScale.x}, colliders {copy.GetComponent(typeof(MeshCollider)) != null} {copy.GetComponent(typeof(BoxCollider)) != null} {copy.GetComponent(typeof(SphereCollider)) != null}, particles {((ParticleSystem) copy.GetComponent(typeof(ParticleSystem))).isPlaying}; {(effect == null ? "no effect switched" : effect.GetType().Name + " switched " + (effect.enabled ? "on" : "off"))}; myDict keys {string.Join(",", eat.myDict.Keys)}; ramp {eat.grayscale.textureRamp.name}, key clip {eat.inputAudio.clip.name}");
			// Runs one frame at a time for as long as goGlow stays set; flashed becomes true only
			// if at least one such frame ran.
			for(int frames = 1; eat.goGlow; frames++)
			{
				Frames(1, Fps60);
				Say($"glow {eat.glow.glowIntensity:f2}, on: {eat.glow.enabled} after {frames} frames");
				flashed = true;
			}
		}

		int had = eat.foodEaten;
		// Take(1).ToList() copies the entry first, so myDict can change while the copy is eaten
		// without breaking the loop.
		foreach(GameObject dropped in eat.myDict.Values.Take(1).ToList())
		{
			Vector3 back = dropped.transform.position - player.transform.position;
			controller.Move(new Vector3(back.x, 0, back.z));
			// Two frames, because a destroy takes effect at the end of a frame, after which the
			// copy compares equal to null.
			Frames(2, Fps60);
			Say($"moved onto a dropped copy: Form {had} -> {eat.foodEaten}, copy gone: {dropped == null}, myDict holds {eat.myDict.Count}");
			had = eat.foodEaten;
		}
		Tap(KeyCode.Space);
		Say($"Space released at {had} points: Form {eat.foodEaten}, myDict holds {eat.myDict.Count}");

		AudioSource mouse = GameObject.Find("Mouse").transform.audio;
		// Two frames with the mouse at 960 and then at 1024, 64 pixels apart.
		Input.mousePosition = new Vector3(960, 540, 0);
		Frames(1, Fps60);
		Input.mousePosition = new Vector3(1024, 540, 0);
		Frames(1, Fps60);
		Say($"mouse moved 64 pixels: mouse volume {mouse.volume:f2}");

		GetVolume volume = GameObject.Find("Musique").GetComponent(typeof(GetVolume)) as GetVolume;
		foreach(bool loud in new[] { true, false })
		{
			// Waits frame by frame for GetVolume's change flag to reach each value in turn, loud
			// first; the music alternates two quiet and two loud seconds.
			while(volume.change != loud)
				Frames(1, Fps60);
			// Then one more frame when loud and thirty when quiet before reading the scale and the
			// grain.
			Frames(loud ? 1 : 30, Fps60);
			Say($"music {(loud ? "loud" : "quiet")}: Bit scale {GameObject.Find("Bit").transform.localScale}, grain {eat.noiseEffect.grainIntensityMin:f3} to {eat.noiseEffect.grainIntensityMax:f3}");
		}

		Say("waiting for uneaten food to expire");
		while(expired.Count < 4)
			Frames(1, Fps60);

		Say("frames of 0.25 s from here");
		Renderer plane = GameObject.Find("Plane").transform.renderer;
		Camera camera2 = GameObject.Find("Main Camera 2").camera;
		FPSMeter meter = GameObject.Find("FPS").GetComponent(typeof(FPSMeter)) as FPSMeter;
		// A reload destroys the player, after which it compares equal to null and this loop ends.
		while(player != null)
		{
			// The win state before the frame, so the block below runs only on the frame where
			// hasWon turns true.
			bool won = meter.hasWon;
			Frames(1, 0.25f);
			if(meter.hasWon && !won)
			{
				Say($"won: Main Camera 2 {camera2.enabled}, Main Camera {player.transform.FindChild("Main Camera").camera.enabled}, controller {controller.enabled}, playing {meter.audio.clip.name}");
				Tap(KeyCode.W);
				Say($"W released while Main Camera 2 is main: controller {controller.enabled}");
			}
			else if(meter.hasWon && player != null)
				Say($"plane shows {plane.material.mainTexture?.name ?? "nothing yet"}, Main Camera 2 background {camera2.backgroundColor}");
		}
		Say("level reloaded");
		// Fetches the new player, EAT and controller that the reload built.
		Find();
		Frames(30, Fps60);

		// StartCoroutine runs Lose up to its first yield at once, so the line below already sees
		// what that part did.
		eat.StartCoroutine(eat.Lose());
		Say($"the scene calls Lose: Main Camera 2 {GameObject.Find("Main Camera 2").camera.enabled}, Main Camera {player.transform.FindChild("Main Camera").camera.enabled}, controller {controller.enabled}, lose sound playing {eat.loseAudio.isPlaying}");
		while(player != null)
			Frames(1, Fps60);
		Say("level reloaded; session over");
	}

	/// <summary>
	/// The casts assume the player has EAT and a CharacterController; GetComponent gives the first
	/// match.
	/// </summary>
	static void Find()
	{
		player = GameObject.Find("First Person Controller");
		eat = (EAT) player.GetComponent(typeof(EAT));
		controller = (CharacterController) player.GetComponent(typeof(CharacterController));
	}

	/// <summary>
	/// A press counts from the next frame and a release from the frame after, so the key is down in
	/// the first frame and up in the second.
	/// </summary>
	static void Tap(KeyCode key)
	{
		Engine.Press(key);
		Frames(1, Fps60);
		Engine.Release(key);
		Frames(1, Fps60);
	}

	// Runs frames, printing the labels whenever they change and food as it comes and goes.
	static void Frames(int count, float deltaTime)
	{
		for(int i = 0; i < count; i++)
		{
			Engine.Frame(deltaTime);
			// GUI.labels holds only what OnGUI drew during this frame, since the frame clears it
			// before OnGUI runs.
			string labels = string.Join(" | ", GUI.labels.Select(l => $"\"{l.text}\" at ({l.position.x}, {l.position.y}) in {l.font.name}"));
			if(labels != shown)
				Say("screen: " + (shown = labels));
			// ToList takes the matches before the loop adds to food.
			foreach(GameObject spawned in Engine.scene.Where(g => g.name.EndsWith("(Clone)") && !food.ContainsKey(g)).ToList())
			{
				food[spawned] = Time.time;
				Say($"{spawned.name} spawned at {spawned.transform.position}");
			}
			// A reload takes the player too, and all food with it.
			foreach(KeyValuePair<GameObject, float> gone in food.Where(f => f.Key == null).ToList())
			{
				// Stays quiet once the player is gone, so a reload does not print every food; a
				// destroyed object still keeps its name.
				if(player != null)
					Say($"{gone.Key.name} gone {Time.time - gone.Value:f2} s after it spawned");
				// Lived over one second: spawned at 2.00 and gone at 3.50 makes 1.50, so the name
				// is added.
				if(Time.time - gone.Value > 1)
					expired.Add(gone.Key.name);
				food.Remove(gone.Key);
			}
		}
	}

	static void Say(string line)
	{
		// Time.time in a six-character field with two decimals, e.g. "[  1.50 s]".
		Console.WriteLine($"[{Time.time,6:f2} s] {line}");
	}
}
