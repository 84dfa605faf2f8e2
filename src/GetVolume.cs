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
	
	/// <summary>
	/// Takes the RMS of the last 2048 output samples. change is true only on frames where that RMS
	/// exceeds threshold, 0.35 by default.
	/// </summary>
	public virtual void  Update()
	{
		audio.GetOutputData(data, 0);
		float num = 0;
		foreach(float sample in data)
		{
			num = num + UnityEngine.Mathf.Pow(sample, 2);
		}
		
		num = num / data.Length;
		num = UnityEngine.Mathf.Sqrt(num);
		if(num > threshold)
			change = true;
		else
			change = false;
	}
}
