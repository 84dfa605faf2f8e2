/*
 * Drives the level frame by frame through the test engine to check each gameplay job: it presses
 * keys, moves the player and reads scene, GUI and component state. The constructor calls Load, so
 * each test starts with a freshly built scene and cached references to the player, its EAT
 * component and its CharacterController. One test calls Load again partway through to reset camera
 * state. Helpers advance time with Engine.Frame, tap keys over two frames, and look up objects or
 * GUI labels by name. Tests run one at a time because the engine holds its scene statically.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job of JOBS.md, in the example's level, with the branches it rests on.</summary>
public class JobTests
{
	/// <summary>
	/// Default frame step; tests that pass another step change both Time.time and the FPS readout.
	/// </summary>
	const float Fps60 = 1f / 60;
	GameObject player;
	EAT eat;
	CharacterController controller;

	public JobTests()
	{
		Load();
	}

	/// <summary>
	/// The fields are reassigned on every call so they point into the newly built scene, not the
	/// previous one.
	/// </summary>
	void Load()
	{
		Engine.Load(Scene.Build);
		player = GameObject.Find("First Person Controller");
		eat = (EAT) player.GetComponent(typeof(EAT));
		controller = (CharacterController) player.GetComponent(typeof(CharacterController));
	}

	static void Frames(int count, float deltaTime = Fps60)
	{
		for(int i = 0; i < count; i++)
			Engine.Frame(deltaTime);
	}

	/// <summary>
	/// Takes two frames, so the key is down for one update and up for the next, and each tap
	/// advances time by 2/60 s.
	/// </summary>
	static void Tap(KeyCode key)
	{
		Engine.Press(key);
		Frames(1);
		Engine.Release(key);
		Frames(1);
	}

	/// <summary>
	/// Find returns null when no object has the name, so a missing name ends the test with an
	/// exception.
	/// </summary>
	static T Get<T>(string name) where T : Component { return (T) GameObject.Find(name).GetComponent(typeof(T)); }
	static Camera MainCamera { get { return GameObject.Find("Main Camera").camera; } }
	static Camera Camera2 { get { return GameObject.Find("Main Camera 2").camera; } }
	/// <summary>
	/// Unlike Find, which returns one match, this scans Engine.scene and returns every object with
	/// the name, so it can count clones.
	/// </summary>
	static GameObject[] All(string name) { return Engine.scene.Where(g => g.name == name).ToArray(); }
	/// <summary>
	/// Single throws when no label, or more than one, sits at x 7 and the given y in the HEADOH__
	/// font, so a duplicated GUI draw also fails.
	/// </summary>
	static string Label(float y) { return GUI.labels.Single(l => l.position.x == 7 && l.position.y == y && l.font.name == "HEADOH__").text; }

	/// <summary>
	/// The height difference is dropped, so the controller stays on its level. For example, a
	/// player at (0,1,0) and a target at (-90,1,-90) give Move(-90,0,-90).
	/// </summary>
	void MoveOnto(GameObject target)
	{
		Vector3 to = target.transform.position - player.transform.position;
		controller.Move(new Vector3(to.x, 0, to.z));
	}

	[Fact]
	public void LevelLoads()
	{
		Assert.False(Screen.showCursor);
		Frames(1);
		Assert.Equal("FPS: ", Label(2));
		Assert.Equal("Form: 0", Label(Screen.height - 50));
		Assert.True(Get<FPSMeter>("FPS").enabled);
	}

	[Fact]
	public void MovementSwitchesOnOnlyWhileThePlayersCameraIsMain()
	{
		Tap(KeyCode.S);
		Assert.True(controller.enabled);
		Assert.True(eat.enabled);

		// Reloads so the camera swap below happens before any frame has run in the fresh scene.
		Load();
		MainCamera.enabled = false;
		Camera2.enabled = true;
		Tap(KeyCode.W);
		Assert.False(eat.enabled);
		Assert.False(controller.enabled);
	}

	[Fact]
	public void FoodSpawnsOnTheFloorAndExpires()
	{
		string[] kinds = { "Small(Clone)", "Mid(Clone)", "Big(Clone)", "Biggest(Clone)" };
		GameObject[] first = new GameObject[4];
		float[] born = new float[4], lived = new float[4];
		// Each frame records the frame on which each kind first appears, along with its height.
		// The else branch relies on Unity's overloaded ==, which reports a destroyed object as
		// null while the plain reference is still set. It therefore catches the frame the first
		// instance is destroyed, and the lived[k] == 0 guard records that lifetime only once.
		while(Time.time < 23.5f)
		{
			Frames(1);
			for(int k = 0; k < 4; k++)
				if((object) first[k] == null && GameObject.Find(kinds[k]) != null)
				{
					first[k] = GameObject.Find(kinds[k]);
					born[k] = Time.time;
					Assert.Equal(k == 0 ? 0.5f : 0, first[k].transform.position.y);
				}
				else if(first[k] == null && lived[k] == 0 && (object) first[k] != null)
					lived[k] = Time.time - born[k];
		}
		// Birth times are truncated and lifetimes rounded. Small first appears at 2 s and lasts 20
		// s, Mid at 4 s and 15 s, Big at 6 s and 10 s, Biggest at 8 s and 5 s.
		Assert.Equal(new[] { 2, 4, 6, 8 }, born.Select(t => (int) t));
		Assert.Equal(new[] { 20, 15, 10, 5 }, lived.Select(t => (int) Math.Round(t)));
		// Spawned by 23.5 s: Small 11, Mid 5, Big 3, Biggest 2; expired by then: 1, 2, 2, 2.
		Assert.Equal(new[] { 10, 3, 1, 0 }, kinds.Select(n => All(n).Length));
		// Each spawner keeps one coroutine live, not one for every tick so far.
		Assert.All(new[] { typeof(SpawnFood), typeof(SpawnMid), typeof(SpawnBig), typeof(SpawnBiggest) }, t => Assert.Single(Engine.coroutines, c => t.IsInstanceOfType(c.owner)));
		// Every Small, Mid and Big still alive at 23.5 s must sit at height 1, with whole-number x
		// and z from -100 to 99.
		foreach(GameObject food in All("Small(Clone)").Concat(All("Mid(Clone)")).Concat(All("Big(Clone)")))
		{
			Vector3 at = food.transform.position;
			Assert.Equal(1, at.y);
			Assert.True(at.x == Math.Floor(at.x) && at.x >= -100 && at.x <= 99 && at.z == Math.Floor(at.z) && at.z >= -100 && at.z <= 99);
		}
		// The count check above leaves exactly one Big, so Single is valid here.
		Assert.Equal(74, All("Big(Clone)").Single().transform.localScale.x);
		Assert.All(All("Mid(Clone)"), mid => Assert.True(mid.transform.animation.isPlaying));
	}

	[Fact]
	public void EatingScoresByKind()
	{
		Tap(KeyCode.W);
		GameObject[] prefabs = { Get<SpawnFood>("Spawner").small, Get<SpawnMid>("Spawner").mid, Get<SpawnBig>("Spawner").big, Get<SpawnBiggest>("Spawner").biggest };
		int[] points = { 1, 2, 4, 6 };
		for(int i = 0; i < 4; i++)
		{
			// Places the foods in separate corners: i = 0 at (-90,1,-90), 1 at (90,1,-90), 2 at
			// (-90,1,90) and 3 at (90,1,90). Each move therefore touches only one food.
			GameObject food = (GameObject) UnityEngine.Object.Instantiate(prefabs[i], new Vector3(i % 2 * 180 - 90, 1, i / 2 * 180 - 90), Quaternion.identity);
			int before = eat.foodEaten;
			MoveOnto(food);
			Frames(1);
			Assert.Equal(points[i], eat.foodEaten - before);
			// Unity's overloaded equality makes a destroyed object compare equal to null.
			Assert.True(food == null);
			Assert.Contains(eat.audio.clip, eat.eat);
			Assert.True(eat.audio.isPlaying);
		}
		// An object that only has the name Small and a BoxCollider still scores one point. The
		// loop gives 1 + 2 + 4 + 6 = 13, and this adds 1 for 14.
		GameObject small = new GameObject("Small");
		small.AddComponent<BoxCollider>();
		small.transform.position = new Vector3(0, 1, 0);
		MoveOnto(small);
		Frames(1);
		Assert.Equal(14, eat.foodEaten);
		Assert.Equal("Form: 14", Label(Screen.height - 50));
	}

	/// <summary>
	/// The effect behaviours whose enabled flags are counted after a drop.
	/// </summary>
	static Behaviour[] Effects(EAT eat)
	{
		return new Behaviour[] { eat.vignetting, eat.vortexEffect, eat.crease, eat.motionBlur, eat.noiseEffect, eat.sunShafts, eat.globalFog, eat.blurEffect, eat.dof, eat.grayscale, eat.glow, eat.fisheye };
	}

	[Fact]
	public void DroppingACopySpendsAPointAndTouchingOneResetsTheScore()
	{
		Tap(KeyCode.W);
		// With 2 points, Space drops a copy and costs one point. The copy is stored in myDict
		// under key 2, the score before the drop.
		eat.foodEaten = 2;
		Tap(KeyCode.Space);
		Assert.Equal(1, eat.foodEaten);
		GameObject copy = eat.myDict[2];
		Assert.Equal("PlayerDaFuck", copy.name);
		Assert.Null(copy.transform.parent);
		Assert.Equal(player.transform.position - new Vector3(0, 0, 3), copy.transform.position);
		Assert.Equal(2.475412f, copy.transform.localScale.x);
		Assert.All(new[] { typeof(MeshCollider), typeof(BoxCollider), typeof(SphereCollider) }, t => Assert.NotNull(copy.GetComponent(t)));
		Assert.True(copy.transform.particleSystem.isPlaying);
		Assert.Contains(eat.audio.clip, eat.clips);
		Assert.Equal(1, Effects(eat).Count(e => e.enabled));

		Tap(KeyCode.Mouse0);
		Tap(KeyCode.Space);
		Assert.Equal(new[] { 2, 3 }, eat.myDict.Keys.OrderBy(k => k));
		Assert.Equal(0, eat.foodEaten);

		// Touching any stored copy must zero the score and empty myDict within two frames.
		eat.foodEaten = 5;
		MoveOnto(copy);
		Frames(2);
		Assert.Equal(0, eat.foodEaten);
		Assert.Empty(eat.myDict);
	}

	[Fact]
	public void AnyKeyPicksARampAndAClip()
	{
		Tap(KeyCode.W);
		// D stays held, with no release, for the single frame checked.
		Engine.Press(KeyCode.D);
		Frames(1);
		Assert.Contains(eat.grayscale.textureRamp, eat.listImages);
		Assert.Contains(eat.inputAudio.clip, eat.anyKey);
		Assert.True(eat.inputAudio.isPlaying);
	}

	[Fact]
	public void GlowFlashesAndFadesInSixFrames()
	{
		Tap(KeyCode.W);
		eat.foodEaten = 1000;
		// The score of 1000 leaves points for every drop, so Space is tapped up to 200 times until
		// goGlow is set.
		for(int i = 0; i < 200 && !eat.goGlow; i++)
			Tap(KeyCode.Space);
		Assert.True(eat.glow.enabled);
		Assert.Equal(1, eat.glow.glowIntensity);
		// The flash starts at intensity 1 and reaches 0.1 five frames later. The sixth frame turns
		// glow off and clears goGlow.
		Frames(5);
		Assert.Equal(0.1f, eat.glow.glowIntensity, 3);
		Assert.True(eat.glow.enabled);
		Frames(1);
		Assert.False(eat.glow.enabled);
		Assert.False(eat.goGlow);
	}

	[Fact]
	public void LoudMusicPulsesTheVisuals()
	{
		GetVolume volume = Get<GetVolume>("Musique");
		Transform bit = GameObject.Find("Bit").transform;
		// The first second of music is quiet. By 3 s the pulse is on, and by 5 s it has ended and
		// the values are easing back.
		Frames(60);
		Assert.False(volume.change);
		Assert.Equal(1, bit.localScale.x);
		Frames(120);
		Assert.True(volume.change);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), bit.localScale);
		Assert.Equal(0.15f, eat.noiseEffect.grainIntensityMin, 4);
		Assert.Equal(0.3f, eat.noiseEffect.grainIntensityMax, 4);
		Frames(120);
		Assert.False(volume.change);
		Assert.InRange(bit.localScale.y, 1, 1.1f);
		Assert.InRange(eat.noiseEffect.grainIntensityMax, 0.2f, 0.22f);
	}

	[Fact]
	public void SlowFramesWinOnceAndReload()
	{
		Tap(KeyCode.W);
		Frames(60, 1f / 120);
		Assert.Equal("FPS: 60.00", Label(2));
		Frames(40, 1f / 30);
		Assert.Equal("FPS: 30.00", Label(2));
		Renderer plane = GameObject.Find("Plane").transform.renderer;
		FPSMeter meter = Get<FPSMeter>("FPS");
		// Frames of 0.25 s each must trigger the win within three frames.
		for(int i = 0; i < 3 && !meter.hasWon; i++)
			Frames(1, 0.25f);
		Assert.True(meter.hasWon);
		Assert.True(Camera2.enabled);
		Assert.False(MainCamera.enabled);
		Assert.False(controller.enabled);
		Assert.Equal("win", meter.audio.clip.name);
		Assert.True(meter.audio.isPlaying);

		// The cameras are restored by hand so the next 8 frames (2 s) can show that the win does
		// not switch them again.
		Camera2.enabled = false;
		MainCamera.enabled = true;
		float won = Time.time;
		Frames(8, 0.25f);
		Assert.False(Camera2.enabled);
		Assert.NotNull(plane.material.mainTexture);
		// Waits, in 0.25 s steps for at most 9 s, until the reload destroys the cached player. The
		// reload must land between 4 and 8.3 s after the win.
		while(player != null && Time.time < won + 9)
			Frames(1, 0.25f);
		Assert.InRange(Time.time - won, 4, 8.3f);
		Assert.NotNull(GameObject.Find("First Person Controller"));

		// An FPSMeter on an object with only an AudioSource must disable itself on its first
		// frame.
		GameObject noText = new GameObject("FPS without text");
		noText.AddComponent<AudioSource>();
		FPSMeter alone = noText.AddComponent<FPSMeter>();
		Frames(1);
		Assert.False(alone.enabled);
	}

	[Fact]
	public void LosingSwitchesCamerasOnceAndReloads()
	{
		Tap(KeyCode.W);
		// The checks run before any frame, so the camera switch and the lose sound must happen as
		// soon as the coroutine starts.
		eat.StartCoroutine(eat.Lose());
		Assert.True(Camera2.enabled);
		Assert.True(eat.loseAudio.isPlaying);
		Assert.False(MainCamera.enabled);
		Assert.False(controller.enabled);

		Frames(70);
		MainCamera.enabled = true;
		// A second Lose, 70 frames later with the main camera back on, must not switch cameras
		// again.
		eat.StartCoroutine(eat.Lose());
		Assert.True(MainCamera.enabled);
		// Time is measured from the first Lose, so the reload must follow it by 4 to 6.1 s.
		float lost = Time.time - 70 * Fps60;
		while(player != null && Time.time < lost + 7)
			Frames(1);
		Assert.InRange(Time.time - lost, 4, 6.1f);
		Assert.NotNull(GameObject.Find("First Person Controller"));
	}

	[Fact]
	public void SceneryMoves()
	{
		Transform pyramid = GameObject.Find("Pyramid").transform, shrinker = GameObject.Find("Shrinker").transform;
		Renderer floor = GameObject.Find("Floor").transform.renderer;
		Frames(1, 0.1f);
		// A quaternion's rotation angle is 2·acos(w) radians. One 0.1 s frame must turn the
		// pyramid 5 degrees and shrink the Shrinker's z scale to 0.999.
		Assert.Equal(5, 2 * Math.Acos(pyramid.localRotation.w) * 180 / Math.PI, 2);
		Assert.Equal(0.999f, shrinker.localScale.z, 5);
		Color colour = floor.material.color;
		// Shrinking it almost to zero must get it destroyed, and the floor colour changed, within
		// two frames.
		shrinker.localScale = new Vector3(0.0005f, 0.0005f, 0.0005f);
		Frames(2);
		Assert.NotEqual(colour, floor.material.color);
		Assert.Null(GameObject.Find("Shrinker"));
	}

	[Fact]
	public void MouseTravelSetsTheVolume()
	{
		Frames(1);
		// Moving the mouse 64 pixels along x must raise the volume to 1.
		Input.mousePosition = new Vector3(64, 0, 0);
		Frames(1);
		Assert.Equal(1, Get<TheMouse>("Mouse").audio.volume, 4);
	}

	[Fact]
	public void TextMovesToTheCamerasLeftEdge()
	{
		Transform text = GameObject.Find("Text").transform;
		float z = text.position.z;
		Frames(1);
		// The text's x must equal the world x of the camera's top-left screen corner at the text's
		// depth, plus 0.04.
		Assert.Equal(MainCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, z)).x + 0.04f, text.position.x, 4);
		Assert.Equal(15000, text.renderer.sharedMaterial.renderQueue);
	}
}
