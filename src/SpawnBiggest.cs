using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnBiggest : MonoBehaviour
{
    public GameObject biggest;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(8);
        Instantiate(biggest, new Vector3(Random.Range(-100, 100), biggest.transform.position.y, Random.Range(-100, 100)), biggest.transform.localRotation);
        yield return StartCoroutine(Respawn());
    }
    
    /// <summary>
    /// Repeats every 8 seconds; each call starts the next one and then returns, so only one call is
    /// live at a time.
    /// </summary>
    public virtual IEnumerator Respawn()
    {
        yield return new WaitForSeconds(8);
        Instantiate(biggest, new Vector3(Random.Range(-100, 100), biggest.transform.position.y, Random.Range(-100, 100)), biggest.transform.localRotation);
        StartCoroutine(Respawn());
    }
}
