using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnFood : MonoBehaviour
{
    public GameObject small;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        Instantiate(small, new Vector3(Random.Range(-100, 100), small.transform.position.y, Random.Range(-100, 100)), small.transform.localRotation);
        yield return StartCoroutine(Respawn());
    }
    
    /// <summary>
    /// Spawns a small pickup every 2 seconds; each call starts the next and then ends, so the
    /// chain never finishes but only one call is live.
    /// </summary>
    public virtual IEnumerator Respawn()
    {
        yield return new WaitForSeconds(2);
        Instantiate(small, new Vector3(Random.Range(-100, 100), small.transform.position.y, Random.Range(-100, 100)), small.transform.localRotation);
        StartCoroutine(Respawn());
    }
}
