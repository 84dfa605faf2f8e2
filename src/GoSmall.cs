using System;

/// <summary>
/// Destroys its own object 20 seconds after Start runs.
/// </summary>
[Serializable]
public class GoSmall : UnityEngine.MonoBehaviour
{
	
	// Use this for initialization
	public virtual System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(20f);
		UnityEngine.Object.Destroy(gameObject);
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
	}
}
