/*
 * Draws fpsText, which FPSMeter updates, as a top-left label. The given style and the font from
 * Resources are reapplied on every OnGUI call.
 */
using System;

[Serializable]
public class Rectangles : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle style;
	public string fpsText;
	public Rectangles()
	{
		fpsText = "FPS: ";
	}
	
	public virtual void  OnGUI()
	{
		UnityEngine.GUI.skin.label = style;
		UnityEngine.GUI.skin.font = (UnityEngine.Font) UnityEngine.Resources.Load("HEADOH__");
		UnityEngine.GUI.Label(new UnityEngine.Rect(7, 2, 400, 100), fpsText);
	}
	
	public virtual void  Update()
	{
	}
}
