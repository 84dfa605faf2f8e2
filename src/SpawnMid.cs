/*
 * Spawns a copy of the mid prefab after 4 seconds, then again every 4 seconds, at a random point
 * on the x-z plane.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnMid : MonoBehaviour
{
    public GameObject mid;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(4);
        // Integer Random.Range leaves out its top value, so x and z run from -100 to 99; height
        // and rotation come from the prefab.
        Instantiate(mid, new Vector3(Random.Range(-100, 100), mid.transform.position.y, Random.Range(-100, 100)), mid.transform.localRotation);
        yield return StartCoroutine(Respawn());
    }
    
    public virtual IEnumerator Respawn()
    {
        yield return new WaitForSeconds(4);
        Instantiate(mid, new Vector3(Random.Range(-100, 100), mid.transform.position.y, Random.Range(-100, 100)), mid.transform.localRotation);
        // Not awaited, so this call ends while the next one waits.
        StartCoroutine(Respawn());
    }
}
