/*
 * Counts a time-based score at 50 per second into the metre_text label, turns on rocketAttack at
 * 3000, after 60 seconds, and saves the score as "Score" when disabled.
 */
using UnityEngine;

public class MetreSayaci : MonoBehaviour
{
    GUIText scoretext;

    float playerscore;

    public GameObject rocketAttack;
    void Start()
    {
        scoretext = GameObject.Find("metre_text").GetComponent<GUIText>();
        scoretext.text = "Score: ";
        rocketAttack.SetActive(false);
    }
    void OnDisable()
    {
        PlayerPrefs.SetInt("Score", (int)playerscore);
    }
    // Update is called once per frame
    void Update()
    {
        playerscore += Time.deltaTime * 50f;
        scoretext = GameObject.Find("metre_text").GetComponent<GUIText>();
        scoretext.text = (int)playerscore + " M";
        if (playerscore >= 3000)
        {
            rocketAttack.SetActive(true);
        }
    }
}
