/*
 * Moves this object once, at start, so its x sits just inside the screen's left edge.
 */
using UnityEngine;

[System.Serializable]
public class TextPos : MonoBehaviour
{
    public virtual void Start()
    {
        renderer.sharedMaterial.renderQueue = 15000;
        GameObject camera = GameObject.Find("Main Camera");
        // Screen point (0, Screen.height) is the top-left corner at this object's depth; only its
        // x is kept, plus a 0.04 margin.
        float leftEdge = camera.camera.ScreenToWorldPoint(new Vector3(0, Screen.height, transform.position.z)).x + 0.04f;
        var position = transform.position;
        position.x = leftEdge;
        transform.position = position;
    }
    
    public virtual void Update()
    {
    }
}
