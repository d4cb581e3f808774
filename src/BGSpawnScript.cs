using UnityEngine;

public class BGSpawnScript : MonoBehaviour
{
    public GameObject[] obj;
    public float spawnMin = 2f; // min arka plan süresi
    public float spawnMax = 5f; // max arka plan süresi

    // Use this for initialization
    void Start()
    {
        BGSpawn(); // Arkaplanmetodunu çağır
    }

    void BGSpawn()
    {
        //  arka plan spawnla
        GameObject arkaPlan = Instantiate(obj[Random.Range(0, obj.Length)], new Vector3(transform.position.x, 32, 30), Quaternion.identity);
        // Integer Random.Range excludes the upper bound, so sortingOrder is -3 or -2, behind layer
        // 0.
        arkaPlan.GetComponent<Renderer>().sortingOrder = Random.Range(-3, -1); //Arka planın lokasyonu
        // Re-schedules itself each time, so spawning repeats with no end condition.
        Invoke("BGSpawn", Random.Range(spawnMin, spawnMax));
    }
}
