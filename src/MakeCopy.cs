using System;

/// <summary>
/// Has no behaviour: Start is empty.
/// </summary>
[Serializable]
public class MakeCopy : UnityEngine.MonoBehaviour
{
	
	// Use this for initialization
	public virtual void  Start()
	{
		
	}
}
