using System;

[Serializable]
public class PositionFood : UnityEngine.MonoBehaviour
{
	
	// Use this for initialization
	public virtual void  Start()
	{
		
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// Pins the object to height 1 every frame, keeping its x and z.
		UnityEngine.Vector3 pos;
		
		pos = transform.position;
		pos.y = 1;
		
		transform.position = pos;
	}
}
