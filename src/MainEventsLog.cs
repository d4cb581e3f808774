using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MainEventsLog : MonoBehaviour
{
    public ALtinHud altinHud;

    // Gold pickup: plays the pickup sound and adds 1 gold to the HUD.
    public void Elmas()
    {
        GetComponent<AudioSource>().Play();
        altinHud.IncreaseScore(1);
    }
}
