/*
 * Spawns random floor pieces from obj at fixed world x positions: three in Start, then one more
 * each time this object has moved 75 units along x since the last spawn.
 */
using UnityEngine;

public class Floor_spawn_script : MonoBehaviour
{

    public GameObject[] obj;
    private float oldPosition;
    private float currentPosition;
    private float ctr;


    void Start()
    {
        //arka plan spawnlaması
        oldPosition = transform.position.x;
        // Start leaves ctr at 2 after placing pieces at x 0, 19 and 38.
        AddRoom(ctr * 19);
        ctr++;
        AddRoom(ctr * 19);
        ctr++;
        AddRoom(ctr * 19);
    }
    void Update()
    {
        currentPosition = transform.position.x;
        if (currentPosition - oldPosition >= 75.0f)
        {
            // With ctr at 2, the first piece here lands at x 342 and the next at 513.
            AddRoom(ctr * 171);
            oldPosition = transform.position.x;
            ctr++;

        }
    }
    void AddRoom(float roomCenter)
    {
        GameObject room = Instantiate(obj[Random.Range(0, obj.Length)]);
        room.transform.position = new Vector3(roomCenter, -22, -3);
    }
}
