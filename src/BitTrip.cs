/*
 * Makes the object's scale pulse with the music, using the GetVolume on the Musique object. On any
 * frame that reports change, the scale jumps to 1.5 times the scale captured at Start. On other
 * frames it eases back toward that captured scale.
 */
using System;

[Serializable]
public class BitTrip : UnityEngine.MonoBehaviour
{
	private UnityEngine.Vector3 myScale;
	public GetVolume getvolume;
	private bool reduce;
	// Use this for initialization
	public virtual void  Start()
	{
		getvolume = (GetVolume) UnityEngine.GameObject.Find("Musique").GetComponent(typeof(GetVolume));
		myScale = transform.localScale;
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
		
		// The factor 0.01 * Time.time reaches 1 after 100 seconds, after which the scale resets in
		// a single frame.
		if(reduce)
			transform.localScale = UnityEngine.Vector3.Lerp(transform.localScale, myScale, 0.01f * UnityEngine.Time.time);
	}
	
	public virtual void  Pulse()
	{
		// Each axis is computed from the cached Start scale, so repeated pulses do not compound.
		// For example, (2,2,2) always becomes (3,3,3).
		float newX = myScale.x * 1.5f;
		UnityEngine.Vector3 scaleX;
		
		scaleX = transform.localScale;
		scaleX.x = newX;
		
		transform.localScale = scaleX;
		float newY = myScale.y * 1.5f;
		UnityEngine.Vector3 scaleY;
		
		scaleY = transform.localScale;
		scaleY.y = newY;
		
		transform.localScale = scaleY;
		float newZ = myScale.z * 1.5f;
		UnityEngine.Vector3 scaleZ;
		
		scaleZ = transform.localScale;
		scaleZ.z = newZ;
		
		transform.localScale = scaleZ;
	}
}
