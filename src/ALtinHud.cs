/*
 * Shows playerScore as a whole-number gold count every frame, red when negative and yellow
 * otherwise. IncreaseScore adds to it, and disabling the component saves it under the PlayerPrefs
 * gold key that the shop also reads.
 */
using UnityEngine;
using UnityEngine.UI;
public class ALtinHud : MonoBehaviour
{
    public Text AltinText;
    public float  playerScore;
   
 
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
        
        AltinText.text = "Gold x" + (int)playerScore;
        if (playerScore<0)
        {
            AltinText.color = Color.red;
        }
        else
        {
            AltinText.color = Color.yellow;
        }     
       
    }
  public void IncreaseScore(int amount)
    {
        playerScore += amount;
    }

    void OnDisable()
    {
        
        // The cast truncates toward zero, so 12.7 is saved as 12.
        PlayerPrefs.SetInt("Altın", (int)playerScore);
    }
}//class
