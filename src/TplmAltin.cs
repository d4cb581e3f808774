/*
 * Shop buttons spend saved gold on jump and speed upgrades. Start loads gold, jump force and speed
 * from PlayerPrefs. Buy and SpeedButton each check the price, save the new gold total and the
 * raised stat, then reveal the next hidden indicator in their row of seven.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class TplmAltin : MonoBehaviour
{
    public Text ToplamAltin;

    /// <summary>
    /// Static, so the gold total and both stats persist across instances and scene reloads within
    /// one run.
    /// </summary>
    static int score;
    static int item1;


 
    /// <summary>
    /// Start overwrites these with saved values; a missing key keeps these defaults.
    /// </summary>
    private static float JumpForce = 60f;
    private static float PlayerSpeed = 7000f;



    static GameObject SpeedPrefs;

    public GameObject Jump1;
    public GameObject Jump2;
    public GameObject Jump3;
    public GameObject Jump4;
    public GameObject Jump5;
    public GameObject Jump6;
    public GameObject Jump7;

    public GameObject Speed1;
    public GameObject Speed2;
    public GameObject Speed3;
    public GameObject Speed4;
    public GameObject Speed5;
    public GameObject Speed6;
    public GameObject Speed7;
    public AudioClip sound;
    public AudioClip yetersiz;
    Button button
    {
        get { return GetComponent<Button>(); }
    }

    AudioSource source
    {
        get { return GetComponent<AudioSource>(); }
    }

    /// <summary>
    /// Every indicator starts hidden on each load, and Start does not re-show them from the saved
    /// stats.
    /// </summary>
    void Awake()
    {
        Jump1.active = false;
        Jump2.active = false;
        Jump3.active = false;
        Jump4.active = false;
        Jump5.active = false;
        Jump6.active = false;
        Jump7.active = false;
        Speed1.active = false;
        Speed2.active = false;
        Speed3.active = false;
        Speed4.active = false;
        Speed5.active = false;
        Speed6.active = false;
        Speed7.active = false;

    }
    void Start()
    {

        JumpForce = PlayerPrefs.GetFloat("forcejump", JumpForce);
        PlayerSpeed = PlayerPrefs.GetFloat("SpeedPlayer", PlayerSpeed);
        // A missing key yields 0 gold.
        score = PlayerPrefs.GetInt("Altın");
        // Buy and SpeedButton play through this AudioSource, so they rely on Start having run
        // first.
        gameObject.AddComponent<AudioSource>();
        source.clip = sound;
        source.clip = yetersiz;
        source.playOnAwake = false;
        ToplamAltin.text = string.Empty+score;
       
    }
    public void Back()
    {
        Application.LoadLevel("AnaMenu");
    }
    /// <summary>
    /// Example: with score 50 and para 30, gold drops to 20 and JumpForce rises from 60 to 80.
    /// </summary>
    public void Buy(int para)
    {

        // A negative saved total is treated as 0 before the price comparison.
        if (score <=0)
        {
            score = 0;
        }
        if (score < para)
            source.PlayOneShot(yetersiz);

        if (score >= para)
        {
            score -= para;
            PlayerPrefs.SetInt("Altın", score);
            ToplamAltin.text = string.Empty + score;
            JumpForce += 20f;
            PlayerPrefs.SetFloat("forcejump", JumpForce);

            // The chain turns on only the first hidden indicator. Once all seven are shown, a
            // purchase still deducts gold and raises JumpForce, but plays no sound.
            if (!Jump1.active)
            {
                source.PlayOneShot(sound);

                Jump1.active = true;
            }
            else if (!Jump2.activeSelf)
            {
                source.PlayOneShot(sound);

                Jump2.active = true;
            }
            else if (!Jump3.activeSelf)
            {
                source.PlayOneShot(sound);

                Jump3.active = true;
            }
            else if (!Jump4.activeSelf)
            {
                Jump4.active = true;
                source.PlayOneShot(sound);

            }
            else if (!Jump5.activeSelf)
            {
                Jump5.active = true;
                source.PlayOneShot(sound);

            }
            else if (!Jump6.activeSelf)
            {
                Jump6.active = true;
                source.PlayOneShot(sound);

            }
            else if (!Jump7.activeSelf)
            {
                Jump7.active = true;
                source.PlayOneShot(sound);

            }
        }
    }
    /// <summary>
    /// Example: with score 100 and Ucret 40, gold drops to 60 and PlayerSpeed rises from 7000 to
    /// 8000.
    /// </summary>
    public void SpeedButton(int Ucret)
    {
        // Unlike Buy, the shortfall sound is checked before a negative total is clamped to 0.
        if (score < Ucret)
            source.PlayOneShot(yetersiz);

        if (score <= 0)
        {
            score = 0;
        }

        if (score >= Ucret)
        {
            score -= Ucret;
            PlayerPrefs.SetInt("Altın", score);
            ToplamAltin.text = string.Empty + score;
            PlayerSpeed += 1000f;
            // The success sound plays even when all seven speed indicators are already shown.
            source.PlayOneShot(sound);
            PlayerPrefs.SetFloat("SpeedPlayer", PlayerSpeed);

            if (!Speed1.active)
            {
                Speed1.active = true;
            }
            else if (!Speed2.activeSelf)
            {
                Speed2.active = true;
            }
            else if (!Speed3.activeSelf)
            {
                Speed3.active = true;
            }
            else if (!Speed4.activeSelf)
            {
                Speed4.active = true;
            }
            else if (!Speed5.activeSelf)
            {
                Speed5.active = true;
            }
            else if (!Speed6.activeSelf)
            {
                Speed6.active = true;
            }
            else if (!Speed7.activeSelf)
            {
                Speed7.active = true;
            }

        }
    }

}
