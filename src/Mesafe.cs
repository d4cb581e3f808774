/*
 * Shows the run distance as the rounded gap between this object and other, turns on hazards at
 * distance thresholds, and saves a new best under "Mesafe". scoreTablosu starts an end-of-run
 * tally that counts up the distance, then the saved best.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guarantees the AudioSource that Start fetches into audio exists.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Mesafe : MonoBehaviour
{
    public Transform other;
    public Text Mesafenin;

    public float Mesafesayisi;

    public GameObject NewScore;
    ALtinHud hs;
    public Text MaxMesafeTEXT;

    public float MaxMesafe;

    public GameObject Magnet;

    public float timerFloat;

    public GameObject NewScoreText;
    public AudioSource ScoreCounter, Nitro;

    public GameObject rocketAttack;
    public GameObject Magma;
    public GameObject Hodor;
    public GameObject HardRocket;
    public GameObject Saw;
    public GameObject Dinazor1;
    public GameObject Dinazor2;
    public GameObject Dinazor3;
    public GameObject Dinazor3Uyari;
    public GameObject CokluHardRocket;
    public GameObject DangerDinazor;

    private AudioSource audio;
    private float MesafeCurrent;
    private float MaxCurrent;
    public int ScoreCountBaslangic = 1;

    void Start()
    {
        Mesafesayisi = 0;
        audio = GetComponent<AudioSource>();
        MaxMesafe = PlayerPrefs.GetInt("Mesafe");
        MaxMesafeTEXT.text = "" + MaxMesafe;
    }
    void Update()
    {
        // This code never turns hazards off, so each stays on once reached; at 3600, Magma through
        // Dinazor1 and DangerDinazor are active.
        if (Mesafesayisi >= 300)
        {
            Magma.SetActive(true);

            if (Mesafesayisi >= 800)
            {
                rocketAttack.SetActive(true);
            }
            if (Mesafesayisi >= 1400)
            {
                Hodor.SetActive(true);
            }
            if (Mesafesayisi >= 2000)
            {
                HardRocket.SetActive(true);
            }
            if (Mesafesayisi >= 2500)
            {
                Saw.SetActive(true);
            }
            if (Mesafesayisi >= 3500)
            {
                Dinazor1.SetActive(true);
                DangerDinazor.SetActive(true);
            }
            if (Mesafesayisi >= 4500)
            {
                Dinazor2.SetActive(true);
            }
            if (Mesafesayisi >= 5500)
            {
                Dinazor3.SetActive(true);
                Dinazor3Uyari.SetActive(true);
            }
            if (Mesafesayisi >= 6500)
            {
                CokluHardRocket.SetActive(true);
            }
        }

        if (other)
        {
            // Convert.ToInt32 rounds to the nearest whole number, so 12.6 units reads as 13M.
            Mesafesayisi = System.Convert.ToInt32(Vector3.Distance(other.position, transform.position));

            Mesafenin.text = Mesafesayisi + "M";

        }
        // MaxMesafe is not raised here, so a record run rewrites the saved best every frame;
        // NewScoreText is destroyed after 8 seconds, after which the check skips it.
        if (Mesafesayisi > MaxMesafe)
        {
            PlayerPrefs.SetInt("Mesafe", (int)Mesafesayisi);

            if (NewScoreText)
            {
                NewScoreText.active = true;
                Destroy(NewScoreText, 8.0f);
            }


        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Magnet")
        {

            Magnet.SetActive(true);
            // Each pickup schedules its own shutoff, so the magnet goes off 15 seconds after the
            // first pickup.
            Invoke("MagnetiKapat", 15f);
        }
        if (other.gameObject.tag == "Nos")
        {
            Nitro.Play();
        }
    }

    void MagnetiKapat()
    {
        Magnet.SetActive(false);
    }
    public void scoreTablosu()
    {
        InvokeRepeating("MesafeSayac", 0.1f, 0.1f);

        Mesafenin = GameObject.Find("Camera/Canvas/Score/TabloMesafe").GetComponent<Text>();
        MaxMesafeTEXT = GameObject.Find("Camera/Canvas/MaxScore/MaxMesafe").GetComponent<Text>();

        this.gameObject.SetActive(false);

    }
    void MesafeSayac()
    {
        FindObjectOfType<AdmobReq>().ShowInterstitial();
        // Counts up 200 per tick, clamped to the run distance: for 750 the label reads 200, 400,
        // 600, 750.
        MesafeCurrent += 200;

        Mesafenin.text = Mathf.Clamp(MesafeCurrent, 0, Mesafesayisi) + " M";
        ScoreCounter.Play();
        if (MesafeCurrent >= Mesafesayisi)
        {
            CancelInvoke("MesafeSayac");
            InvokeRepeating("MaxScoreSayac", 0.1f, 0.1f);

            // MaxMesafe still holds the best loaded in Start, so a run that set a record passes.
            if (Mesafesayisi >= MaxMesafe)
            {
                Invoke("NewScoree", 1f);
            }
        }
    }
    void MaxScoreSayac()
    {
        MaxCurrent += 100;

        // Reloads the best, which Update may have raised, and counts up to it by 100 per tick.
        MaxMesafe = PlayerPrefs.GetInt("Mesafe");
        MaxMesafeTEXT.text = "" + Mathf.Clamp(MaxCurrent, 0, MaxMesafe) + " M";
        ScoreCounter.Play();

        if (MaxCurrent >= MaxMesafe)
        {
            print("cancelled");
            CancelInvoke("MaxScoreSayac");

        }
    }
    void NewScoree()
    {
        NewScore.SetActive(true);
    }
}
