using System;

[Serializable]
public class FloorColor : UnityEngine.MonoBehaviour
{
	public GlobalFog globalFog;
	// Use this for initialization
	public virtual void  Start()
	{
		
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// Sets a new random colour and alpha every frame on this renderer's own material instance.
		renderer.material.color = new UnityEngine.Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
	}
}
