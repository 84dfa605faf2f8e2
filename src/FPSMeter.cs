/*
 * Averages the frame rate over windows of updateInterval seconds, caps the shown value at 60 and
 * writes it to the Rectangles label. When the average drops to 5 or below, it declares a win once.
 * It swaps to the second camera, stops the controller and plays the win clip, then on the next
 * frame starts Won, which reloads the level after 4 to 8 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSMeter : UnityEngine.MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public bool hasWon;
	private float displayFPS;
	
	bool justWin;
	Rectangles interfaceShit;
	public FPSMeter()
	{
		updateInterval = 0.5f;
	}
	
	public virtual void  Start()
	{
		interfaceShit = (Rectangles) UnityEngine.GameObject.Find("InterfaceShit").GetComponent(typeof(Rectangles));
		if(!guiText)
		{
			UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}
	
	public virtual void  Update()
	{
		timeleft -= UnityEngine.Time.deltaTime;
		// Each frame adds timeScale / deltaTime, so accum / frames is the mean rate. For example,
		// 30 frames of 0.02 seconds at scale 1 give 50.
		accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		frames++;
		// Setting justWin defers starting the coroutine to the frame after the win.
		if(justWin)
		{
			justWin = false;
			StartCoroutine("Won");
		}
		
		if(!(accum / frames <= 60))
			displayFPS = 60;
		else
			displayFPS = accum / frames;
		
		if(displayFPS <= 5)
		{
			// hasWon makes the win fire once, and a clip still playing postpones it.
			if(audio.isPlaying != true && hasWon == false)
			{
				UnityEngine.GameObject.Find("Main Camera 2").camera.enabled = true;
				UnityEngine.GameObject.Find("Main Camera").camera.enabled = false;
				((UnityEngine.CharacterController) UnityEngine.GameObject.Find("First Person Controller").GetComponent(typeof(UnityEngine.CharacterController))).enabled = false;
				hasWon = true;
				audio.clip = (UnityEngine.AudioClip) UnityEngine.Resources.Load("win");
				audio.Play();
				justWin = true;
			}
		}
		
		if(timeleft <= 0)
		{
			interfaceShit.fpsText = "FPS: " + displayFPS.ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
	
	public virtual System.Collections.IEnumerator Won()
	{
		yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(4f, 8f));
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
	}
}
