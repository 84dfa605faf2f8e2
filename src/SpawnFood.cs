using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnFood : MonoBehaviour
{
    public GameObject small;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        GameObject fuck = (GameObject) Instantiate(small, new Vector3(Random.Range(-100, 100), small.transform.position.y, Random.Range(-100, 100)), small.transform.localRotation);
        yield return StartCoroutine(Refuck());
    }
    
    /// <summary>
    /// Spawns a small pickup every 2 seconds; each call starts the next and waits on it, so the
    /// chain never finishes.
    /// </summary>
    public virtual IEnumerator Refuck()
    {
        yield return new WaitForSeconds(2);
        GameObject fuck = (GameObject) Instantiate(small, new Vector3(Random.Range(-100, 100), small.transform.position.y, Random.Range(-100, 100)), small.transform.localRotation);
        yield return StartCoroutine(Refuck());
    }
}
