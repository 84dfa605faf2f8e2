/*
 * Runs the player object. It eats food on contact to raise a form count, shown each frame through
 * the Rectangles2 label. Each Space or left mouse release spends one count to toggle a random
 * camera effect and drop a copy of the PlayerDaFuck child behind the player. Copies are kept in
 * myDict under rising ids, and Reassign prunes the entries whose objects were destroyed. Lose
 * swaps cameras, disables movement and reloads the level after a delay.
 */
using System;
using System.Collections.Generic;

[Serializable]
public partial class EAT : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Holds the dropped copies by id. A destroyed copy compares equal to null through Unity's
	/// overloaded equality, and Reassign relies on that.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, UnityEngine.GameObject> myDict;
	public int foodEaten;
	public UnityEngine.GUIText foodDisplay;
	public float scaleSpeed;
	public int id;
	public bool isCopied;
	public Vignetting vignetting;
	public VortexEffect vortexEffect;
	public Crease crease;
	public MotionBlur motionBlur;
	public NoiseEffect noiseEffect;
	public SunShafts sunShafts;
	public GlobalFog globalFog;
	public BlurEffect blurEffect;
	public DepthOfFieldScatter dof;
	public GrayscaleEffect grayscale;
	public GlowEffect glow;
	public Fisheye fisheye;
	public UnityEngine.AudioClip[] clips;
	public UnityEngine.AudioClip[] eat;
	public UnityEngine.AudioClip[] anyKey;
	public UnityEngine.AudioClip[] respawn;
	public UnityEngine.AudioSource resSource;
	public UnityEngine.AudioSource inputAudio;
	public UnityEngine.AudioSource loseAudio;
	bool hasLost;
	public UnityEngine.Texture2D[] listImages;
	public bool goGlow;
	Rectangles2 interfaceShit;
	public EAT()
	{
		myDict = new System.Collections.Generic.Dictionary<int, UnityEngine.GameObject>();
		scaleSpeed = 0.001f;
		// The id starts at 1 and is incremented before each insert, so the first copy gets key 2
		// and keys never repeat.
		id = 1;
	}
	
	public virtual void  Awake()
	{
		UnityEngine.Screen.showCursor = false;
		interfaceShit = (Rectangles2) UnityEngine.GameObject.Find("InterfaceShit2").GetComponent(typeof(Rectangles2));
	}
	
	public virtual void  OnControllerColliderHit(UnityEngine.ControllerColliderHit hit)
	{
		// Food is matched by object name. Small, whether a clone or placed in the scene, is worth
		// 1, Mid(Clone) 2, Big(Clone) 4 and Biggest(Clone) 6.
		if(hit.gameObject.name == "Small(Clone)" || hit.gameObject.name == "Small")
		{
			audio.clip = eat[UnityEngine.Random.Range(0, eat.Length)];
			audio.Play();
			foodEaten++;
			UnityEngine.Object.Destroy(hit.gameObject);
		}
		
		if(hit.gameObject.name == "Mid(Clone)")
		{
			audio.clip = eat[UnityEngine.Random.Range(0, eat.Length)];
			audio.Play();
			foodEaten = foodEaten + 2;
			UnityEngine.Object.Destroy(hit.gameObject);
		}
		
		if(hit.gameObject.name == "Big(Clone)")
		{
			audio.clip = eat[UnityEngine.Random.Range(0, eat.Length)];
			audio.Play();
			foodEaten = foodEaten + 4;
			UnityEngine.Object.Destroy(hit.gameObject);
		}
		
		if(hit.gameObject.name == "Biggest(Clone)")
		{
			audio.clip = eat[UnityEngine.Random.Range(0, eat.Length)];
			audio.Play();
			foodEaten = foodEaten + 6;
			UnityEngine.Object.Destroy(hit.gameObject);
		}
		
		// Walking into a dropped copy resets the count to 0 and destroys that copy. Its myDict
		// entry is removed by the next Reassign.
		if(hit.gameObject.name == "PlayerDaFuck")
		{
			foodEaten = 0;
			UnityEngine.Object.Destroy(hit.gameObject);
		}
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		if(goGlow)
		{
			// The glow fades by 0.18 per frame from the 1 that RandomEffect sets. It goes 1, 0.82
			// and so on down to 0.1, then reaches -0.08 on the sixth frame and is disabled.
			glow.glowIntensity = glow.glowIntensity - 0.18f;
			if(!(glow.glowIntensity > 0.02f))
			{
				glow.enabled = false;
				goGlow = false;
			}
		}
		
		if(UnityEngine.Input.anyKeyDown)
		{
			// listImages and anyKey must be non-empty, since Random.Range(0, 0) returns 0 and
			// indexing an empty array throws.
			grayscale.textureRamp = listImages[UnityEngine.Random.Range(0, listImages.Length)];
			inputAudio.clip = anyKey[UnityEngine.Random.Range(0, anyKey.Length)];
			inputAudio.Play();
		}
		
		if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Mouse0))
		{
			// A release does nothing when no food is held, so the count never goes negative here.
			if(foodEaten > 0)
			{
				foodEaten--;
				audio.clip = clips[UnityEngine.Random.Range(0, clips.Length)];
				audio.Play();
				RandomEffect();
				UnityEngine.GameObject oldPlayer = transform.FindChild("PlayerDaFuck").gameObject;
				// The clone is given a fixed scale, detached from the player and placed 3 units
				// behind it along -forward.
				UnityEngine.GameObject newPlayer = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(oldPlayer);
				newPlayer.transform.localScale = new UnityEngine.Vector3(2.475412f, 2.475412f, 2.475412f);
				id++;
				myDict[id] = newPlayer;
				newPlayer.transform.parent = null;
				newPlayer.transform.position = -1 * transform.forward * 3 + transform.position;
				// The name is reset to PlayerDaFuck so the collision check above treats the copy
				// as a dropped form.
				newPlayer.name = "PlayerDaFuck";
				newPlayer.AddComponent(typeof(UnityEngine.MeshCollider));
				newPlayer.AddComponent(typeof(UnityEngine.BoxCollider));
				newPlayer.AddComponent(typeof(UnityEngine.SphereCollider));
				newPlayer.collider.enabled = true;
				((UnityEngine.ParticleSystem) newPlayer.GetComponent(typeof(UnityEngine.ParticleSystem))).Play();
			}
		}
		// Pruning every frame keeps myDict limited to copies that still exist.
		Reassign();
		interfaceShit.formText1 = "Form: " + foodEaten;
	}
	
	public virtual System.Collections.IEnumerator Lose()
	{
		// hasLost limits the sequence to one run, and later calls do nothing.
		if(!loseAudio.isPlaying && !hasLost)
		{
			UnityEngine.GameObject.Find("Main Camera 2").camera.enabled = true;
			hasLost = true;
			loseAudio.Play();
			gameObject.transform.FindChild("Main Camera").camera.enabled = false;
			((UnityEngine.CharacterController) GetComponent(typeof(UnityEngine.CharacterController))).enabled = false;
			// After 4 to 6 seconds the current level is reloaded, which restarts the scene.
			yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(4f, 6f));
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
		}
	}
	
	/// <summary>
	/// Drops the copies that have been destroyed, so myDict holds the ones still standing.
	/// </summary>
	public virtual void  Reassign()
	{
		// The keys are copied into a list first, because removing from a Dictionary while
		// enumerating its Keys throws.
		foreach(int key in new System.Collections.Generic.List<int>(myDict.Keys))
		{
			if(myDict[key] == null)
				myDict.Remove(key);
		}
	}
	
	/// <summary>
	/// Switches one camera effect at random. The glow comes on at full intensity and Update fades it out.
	/// </summary>
	public virtual void  RandomEffect()
	{
		// All twelve effects have equal odds, since the integer Random.Range excludes its upper
		// bound and picks indices 0 to 11.
		UnityEngine.Behaviour[] effects = new UnityEngine.Behaviour[] {vignetting, vortexEffect, crease, motionBlur, noiseEffect, sunShafts, globalFog, blurEffect, dof, grayscale, glow, fisheye};
		UnityEngine.Behaviour effect = effects[UnityEngine.Random.Range(0, effects.Length)];
		// Any effect other than the glow is flipped, so picking it twice turns it back off.
		if(effect == glow)
		{
			glow.enabled = true;
			glow.glowIntensity = 1;
			goGlow = true;
		}
		else
			effect.enabled = !effect.enabled;
	}
}
