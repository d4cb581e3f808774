using UnityEngine;

public class NinjaMovementScript : MonoBehaviour
{
    public Sprite[] Skins;

    // A name with no such sprite leaves the skin as it is.
    public void ChangeSkin(string skinName)
    {
        foreach (Sprite skin in Skins)
        {
            if (skin.name == skinName)
            {
                GetComponent<SpriteRenderer>().sprite = skin;
            }
        }
    }
}
