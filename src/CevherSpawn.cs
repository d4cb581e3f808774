/*
 * Spawns Meteor at a randomly chosen spawn point, first after init_spawnTime seconds and then
 * repeatedly after a random delay between spawnMin and spawnMax.
 */
using UnityEngine;

public class CevherSpawn : MonoBehaviour
{
    public GameObject Meteor;
    public Transform[] spawnPoints;
    public float spawnMin;
    public float spawnMax;
    public float init_spawnTime = 2f;

    void Start()
    {
        Invoke("Spawn", init_spawnTime);
    }
    void Spawn()
    {
        int randNum = Random.Range(0, spawnPoints.Length);
        Instantiate(Meteor, spawnPoints[randNum].position, spawnPoints[randNum].rotation);

        Invoke("Spawn", Random.Range(spawnMin, spawnMax));
    }
}
