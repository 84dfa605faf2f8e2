/*
 * Spawns a copy of the big prefab after 6 seconds, then again every 6 seconds, at a random point
 * on the x-z plane.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnBig : MonoBehaviour
{
    public GameObject big;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(6);
        // Integer Random.Range leaves out its top value, so x and z run from -100 to 99; height
        // and rotation come from the prefab.
        Instantiate(big, new Vector3(Random.Range(-100, 100), big.transform.position.y, Random.Range(-100, 100)), big.transform.localRotation);
        yield return StartCoroutine(Respawn());
    }
    
    public virtual IEnumerator Respawn()
    {
        yield return new WaitForSeconds(6);
        Instantiate(big, new Vector3(Random.Range(-100, 100), big.transform.position.y, Random.Range(-100, 100)), big.transform.localRotation);
        // Not awaited, so this call ends while the next one waits.
        StartCoroutine(Respawn());
    }
}
