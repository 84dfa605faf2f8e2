/*
 * Sets the audio volume each frame from how far the mouse moved since the last frame.
 */
using UnityEngine;

[System.Serializable]
public class TheMouse : MonoBehaviour
{
    public Vector3 lastPos;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void LateUpdate()
    {
        // The volume is travel over screen width times 30, so 20 pixels on a 600-wide screen gives
        // 1; a still mouse leaves it as it was.
        if (lastPos != Input.mousePosition) 
            audio.volume = Vector3.Distance(lastPos, Input.mousePosition) / Screen.width * 30;
        lastPos = Input.mousePosition;
    }
}
