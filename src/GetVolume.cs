/*
 * Computes the root mean square of the latest 2048 output samples of its AudioSource each frame.
 * It sets change when that value exceeds threshold, and BitNoise and BitTrip poll that flag.
 */
using System;

[Serializable]
public class GetVolume : UnityEngine.MonoBehaviour
{
	private float[] data;
	public float threshold;
	public bool change;
	public GetVolume()
	{
		data = new float[2048];
		threshold = 0.35f;
	}
	
	public virtual void  Start()
	{
		
	}
	
	public virtual void  Update()
	{
		audio.GetOutputData(data, 0);
		float rms = 0;
		foreach(float sample in data)
		{
			rms = rms + UnityEngine.Mathf.Pow(sample, 2);
		}
		
		rms = rms / data.Length;
		rms = UnityEngine.Mathf.Sqrt(rms);
		if(rms > threshold)
			change = true;
		else
			change = false;
	}
}
