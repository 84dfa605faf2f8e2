using System;

[Serializable]
public class RotatePyramid : UnityEngine.MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start()
	{
		
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// Picks a new random axis each frame and turns 50 degrees per second around it, which
		// gives a jittering tumble.
		transform.Rotate(new UnityEngine.Vector3(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f)), 50 * UnityEngine.Time.deltaTime);
	}
}
