using System;

/// <summary>
/// Destroys its own object 15 seconds after Start runs.
/// </summary>
[Serializable]
public class GoMid : UnityEngine.MonoBehaviour
{
	
	// Use this for initialization
	public virtual System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(15f);
		UnityEngine.Object.Destroy(gameObject);
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
	}
}
