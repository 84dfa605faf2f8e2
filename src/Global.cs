using System;

/// <summary>
/// Has no behaviour: Start and Update are both empty.
/// </summary>
[Serializable]
public class Global : UnityEngine.MonoBehaviour
{
	
	// Use this for initialization
	public virtual void  Start()
	{
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
	}
}
