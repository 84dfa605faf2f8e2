/*
 * Re-enables the CharacterController and EAT on this object when W, A, S or D is released. This
 * only happens while the object's Main Camera child is the main camera.
 */
using System;

[Serializable]
public class EnableMovement : UnityEngine.MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start()
	{
		
	}
	
	// Update is called once per frame
	public virtual void  Update()
	{
		// After a swap to another camera, such as in EAT.Lose, the movement keys no longer
		// re-enable anything.
		if(transform.FindChild("Main Camera").camera == UnityEngine.Camera.main)
		{
			if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.W) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.A) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.S) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.D))
			{
				((UnityEngine.CharacterController) gameObject.GetComponent(typeof(UnityEngine.CharacterController))).enabled = true;
				((EAT) gameObject.GetComponent(typeof(EAT))).enabled = true;
			}
		}
	}
}
