/*
 * Spins the object quickly about a random axis each frame and shrinks every axis of its scale by
 * scaleSpeed per frame. Once the x scale has gone negative, it destroys the object.
 */
using System;

[Serializable]
public class Shrink : UnityEngine.MonoBehaviour
{
	public float scaleSpeed;
	public Shrink()
	{
		scaleSpeed = 0.001f;
	}
	
	// Use this for initialization
	public virtual void  Start()
	{
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		transform.Rotate(new UnityEngine.Vector3(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f)), 2000 * UnityEngine.Time.deltaTime);
		// Only x is tested. With the default 0.001, a starting x of 1 takes about a thousand
		// frames. The rate is per frame, not per second, so it varies with frame rate.
		if(transform.localScale.x >= 0)
		{
			float newX = transform.localScale.x - scaleSpeed;
			UnityEngine.Vector3 scaleX;
			
			scaleX = transform.localScale;
			scaleX.x = newX;
			
			transform.localScale = scaleX;
			float newY = transform.localScale.y - scaleSpeed;
			UnityEngine.Vector3 scaleY;
			
			scaleY = transform.localScale;
			scaleY.y = newY;
			
			transform.localScale = scaleY;
			float newZ = transform.localScale.z - scaleSpeed;
			UnityEngine.Vector3 scaleZ;
			
			scaleZ = transform.localScale;
			scaleZ.z = newZ;
			
			transform.localScale = scaleZ;
		}
		else
		
		{
			UnityEngine.Object.Destroy(transform.gameObject);
		}
	}
}
