/*
 * When the player's collider enters this trigger, calls Elmas on the object tagged MainEventLog.
 */
using UnityEngine;

public class AltinSound : MonoBehaviour
{
    MainEventsLog me;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Looked up on every player entry; fails if no object has the MainEventLog tag.
            me = GameObject.FindGameObjectWithTag("MainEventLog").GetComponent<MainEventsLog>();
            me.Elmas();
        }
    }
}
