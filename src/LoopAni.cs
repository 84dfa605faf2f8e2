/*
 * Restarts the animation whenever it stops, lifts the object to y 1 when it sits exactly at y 0,
 * and pins a Big(Clone) to scale 74.
 */
using System;

[Serializable]
public class LoopAni : UnityEngine.MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start()
	{
		
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		if(!animation.isPlaying)
		{
			animation.Play();
			if(this.name == "Big(Clone)")
				transform.localScale = new UnityEngine.Vector3(74, 74, 74);
		}
		
		if(transform.position.y == 0)
		{
			UnityEngine.Vector3 pos;
			
			pos = transform.position;
			pos.y = 1;
			
			transform.position = pos;
		}
		
		if(this.name == "Big(Clone)")
			transform.localScale = new UnityEngine.Vector3(74, 74, 74);
	}
	
	/// <summary>
	/// The scale is reapplied in LateUpdate, which runs after animations are evaluated, so the
	/// fixed scale wins for the frame.
	/// </summary>
	public virtual void  LateUpdate()
	{
		if(this.name == "Big(Clone)")
			transform.localScale = new UnityEngine.Vector3(74, 74, 74);
	}
}
