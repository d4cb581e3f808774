/*
 * Removes every object that enters this object's 2D trigger.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "GameObject")
            Destroy(other.gameObject);

        else
            Destroy(other.gameObject);
    }
}
