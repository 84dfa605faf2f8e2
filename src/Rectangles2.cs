/*
 * Draws formText1, which EAT sets to the form count, as a label 50 pixels high along the
 * bottom-left edge of the screen. The given style and the font from Resources are reapplied on
 * every OnGUI call.
 */
using System;

[Serializable]
public class Rectangles2 : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle style;
	public string formText1;
	public Rectangles2()
	{
		formText1 = "Form: ";
	}
	
	public virtual void  OnGUI()
	{
		UnityEngine.GUI.skin.label = style;
		UnityEngine.GUI.skin.font = (UnityEngine.Font) UnityEngine.Resources.Load("HEADOH__");
		UnityEngine.GUI.Label(new UnityEngine.Rect(7, UnityEngine.Screen.height - 50, 400, 50), formText1);
	}
	
	public virtual void  Update()
	{
	}
}
