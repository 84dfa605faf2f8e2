/*
 * Makes the grain of the NoiseEffect on the same object pulse with the music. Start caches the
 * grain range and the GetVolume found on the object named Musique. On any frame where that
 * GetVolume reports change, Update sets both grain limits to 1.5 times their cached values. On
 * other frames it eases them back toward those cached values.
 */
using System;

[Serializable]
public class BitNoise : UnityEngine.MonoBehaviour
{
	private float myScale1;
	private float myScale2;
	public GetVolume getvolume;
	private bool reduce;
	// Use this for initialization
	public virtual void  Start()
	{
		getvolume = (GetVolume) UnityEngine.GameObject.Find("Musique").GetComponent(typeof(GetVolume));
		// These cached values are the base for both the pulse and the easing, so later edits to
		// the effect's grain limits are not restored.
		myScale1 = ((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMax;
		myScale2 = ((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMin;
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		if(getvolume.change)
		{
			reduce = false;
			Pulse();
		}
		else
		{
			reduce = true;
		}
		
		// The Lerp factor 0.01 * Time.time grows with seconds since start and is clamped to 1 by
		// Mathf.Lerp. After 100 seconds the limits snap back to the cached values in one frame.
		if(reduce)
		{
			((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMax = UnityEngine.Mathf.Lerp(((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMax, myScale1, 0.01f * UnityEngine.Time.time);
			((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMin = UnityEngine.Mathf.Lerp(((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMin, myScale2, 0.01f * UnityEngine.Time.time);
		}
	}
	
	public virtual void  Pulse()
	{
		((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMax = myScale1 * 1.5f;
		((NoiseEffect) GetComponent(typeof(NoiseEffect))).grainIntensityMin = myScale2 * 1.5f;
	}
}
