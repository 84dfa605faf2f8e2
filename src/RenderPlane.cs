/*
 * Waits for the FPSMeter on the FPS object to report a win, then starts Flicker once. Each Flicker
 * tick picks a random index and sets this plane's texture and the background colour of Main Camera
 * 2 to the pair for that index. It then waits briefly and starts a new tick.
 */
using System;

[Serializable]
public class RenderPlane : UnityEngine.MonoBehaviour
{
	public FPSMeter fps;
	public UnityEngine.Texture2D[] anim;
	public UnityEngine.Texture2D blue;
	public UnityEngine.Texture2D yellow;
	public UnityEngine.Texture2D green;
	public UnityEngine.Texture2D black;
	public UnityEngine.Texture2D cyan;
	public UnityEngine.Texture2D red;
	public UnityEngine.Texture2D dGreen;
	public UnityEngine.Texture2D purple;
	public UnityEngine.Texture2D dirtyYellow;
	public UnityEngine.Texture2D pink;
	public UnityEngine.Texture2D brown;
	bool hasDone;
	// Use this for initialization
	public virtual void  Start()
	{
		// The FPS object is found by name at Start, so it must already exist in the scene then.
		fps = (FPSMeter) UnityEngine.GameObject.Find("FPS").GetComponent(typeof(FPSMeter));
		renderer.material.renderQueue = 12000;
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// hasDone stops Flicker from being started again on later frames while hasWon stays true.
		if(!hasDone)
		{
			if(fps.hasWon)
			{
				hasDone = true;
				// Flicker is started by its string name, the same way each tick restarts it.
				StartCoroutine("Flicker");
			}
		}
	}
	
	public virtual System.Collections.IEnumerator Flicker()
	{
		// The integer Random.Range excludes its upper bound, so rand runs from 0 to anim.Length -
		// 1. Only values 1 to 11 have branches, so 0 or anything above 11 leaves the texture and
		// colour as they were for that tick. anim supplies only this length, and it needs at least
		// 12 entries for 11 to come up.
		int rand = UnityEngine.Random.Range(0, anim.Length);
		if(rand == 1)
		{
			renderer.material.mainTexture = blue;
			// Main Camera 2 is looked up by name again on every matching tick, not cached.
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.03921569f, 0.05882353f, 0.9058824f);
		}
		else
		
		if(rand == 2)
		{
			renderer.material.mainTexture = yellow;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.9019608f, 0.9098039f, 0.01176471f);
		}
		else
		
		if(rand == 3)
		{
			renderer.material.mainTexture = green;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.1098039f, 0.5607843f, 0.08627451f);
		}
		else
		
		if(rand == 4)
		{
			renderer.material.mainTexture = black;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = UnityEngine.Color.black;
		}
		else
		
		if(rand == 5)
		{
			renderer.material.mainTexture = cyan;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.09803922f, 0.454902f, 0.4666667f);
		}
		else
		
		if(rand == 6)
		{
			renderer.material.mainTexture = red;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.145098f, 0.145098f, 0.145098f);
		}
		else
		
		if(rand == 7)
		{
			renderer.material.mainTexture = dGreen;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.1294118f, 0.3372549f, 0.1254902f);
		}
		else
		
		if(rand == 8)
		{
			renderer.material.mainTexture = purple;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.4941176f, 0, 0.6627451f);
		}
		else
		
		if(rand == 9)
		{
			renderer.material.mainTexture = dirtyYellow;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.7647059f, 0.7333333f, 0);
		}
		else
		
		if(rand == 10)
		{
			renderer.material.mainTexture = pink;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.9960784f, 0.6f, 1);
		}
		else
		
		if(rand == 11)
		{
			renderer.material.mainTexture = brown;
			UnityEngine.GameObject.Find("Main Camera 2").camera.backgroundColor = new UnityEngine.Color(0.4823529f, 0.2941176f, 0);
		}
		
		// Each tick waits 0.001 to 0.03 seconds and then starts a fresh Flicker instead of looping,
		// so the chain never ends on its own.
		yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.001f, 0.03f));
		StartCoroutine("Flicker");
	}
}
