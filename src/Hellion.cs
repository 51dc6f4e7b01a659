/*
 * Player craft controller whose static fields hold health, money, attempts and score across scene
 * loads; Menu, HelionPion and Pocisk read or change them. While alive, Update drains health over
 * time, banks toward horizontal input and fires rockets and bullets paid from waluta, and reaching
 * z -350 ends the run. At zero health the craft sinks and explodes at local y -5. OnGUI draws the
 * HUD and, under 30 health, pauses for a healing offer. Koniec is the shared end of a run, started
 * from Update and OnGUI.
 */
using UnityEngine;
using System.Collections;

public class Hellion : MonoBehaviour
{

    public float predkoscGracza;
    private float strzal;
    private float strzalP;
    /// <summary>
    /// Time.time of the last one-point health drain.
    /// </summary>
    private float ranny;
    private float wyrzutnia = 7;
    private float dzialko = 14;
    public GameObject Rakieta;
    public GameObject Eksplozja;
    public GameObject Pocisk;
    private Quaternion rotacja = Quaternion.Euler(0, 0, 90);
    private Quaternion rotacjaL = Quaternion.Euler(0, 0, -90);
    public static float punkty;
    /// <summary>
    /// Initializers apply once per program run; after that Koniec, the healing buttons, firing and
    /// Menu set these values.
    /// </summary>
    public static float waluta;
    public static float proba = 3;
    public static float zycia = 100;
    /// <summary>
    /// Whether the healing offer may appear; slow healing or REZYGNACJA clears it and pressing L
    /// sets it again.
    /// </summary>
    private bool leczenie = true;
    public Texture leczText1;
    public Texture leczText2;
    private string walutaString = "BANKRUT";
    public AudioClip dzwiekGinie;
    private bool konczy;
   
    void Update()
    {
        if (zycia > 0)
        {
            // Once health is under 100 it loses one point every 3 seconds, so from 99 it reaches 0
            // after about 297 seconds unless healed.
            if (Time.time - ranny >= 3 & zycia < 100)
            {
                zycia--;
                ranny = Time.time;
            }
            if (Input.GetKey("l"))
            {
                leczenie = true;
            }

            if (transform.position.z <= -350)
            {
                StartCoroutine(Koniec()); 
            }

            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.identity, Time.deltaTime);
            if (Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Mouse X") > 0)
            {
                transform.localRotation = Quaternion.Slerp(transform.localRotation, rotacja, Time.deltaTime);

            }
            if (Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Mouse X") < 0)
            {
                transform.localRotation = Quaternion.Slerp(transform.localRotation, rotacjaL, Time.deltaTime);

            }
            if (Input.GetAxis("Fire1") > 0 && waluta > 0)
            {
                // Same paired firing as HelionPion: rockets on consecutive frames from wyrzutnia-7
                // and wyrzutnia7, then a one-second wait.
                if (Time.time - strzal >= 1 || wyrzutnia < 0)
                {
                    wyrzutnia = -wyrzutnia;
                    waluta -= 1;
                    Vector3 pozycja = transform.Find("wyrzutnia" + wyrzutnia.ToString()).transform.position;
                    Instantiate(Rakieta, pozycja, transform.rotation);
                    strzal = Time.time;
                }
            }

            if (Input.GetAxis("Fire2") > 0 && waluta > 0)
            {
                if (Time.time - strzalP >= 0.1)
                {
                    dzialko = -dzialko;
                    waluta -= 0.1f;
                    strzalP = Time.time;
                    Vector3 pozycja = transform.Find("wyrzutnia" + dzialko.ToString()).transform.position;
                    Instantiate(Pocisk, pozycja, transform.rotation);

                }
            }
        }


        else
        {
            // Sinks at full predkoscGracza; zeroing it at local y -5 keeps the explosion and
            // Koniec start to one.
            transform.Translate(Vector3.down * predkoscGracza * Time.deltaTime);
            if (transform.localPosition.y <= -5 && predkoscGracza > 0)
            {
                predkoscGracza = 0;
                zycia = 0;
                Instantiate(Eksplozja, transform.position, Quaternion.identity);
                StartCoroutine(Koniec());


            }

        }

    }


    void OnGUI()
    {
        if (zycia > 60) GUI.color = Color.green;
        else GUI.color = Color.yellow;

        if (zycia < 30)
        {
            GUI.color = Color.red;
            // The offer needs health under 30, at least 30 money and a live craft; it freezes the
            // game with timeScale 0 and frees the cursor, and every button restores both.
            if (leczenie && waluta >= 30 && zycia > 0)
            {
                GUI.Box(new Rect(0, Screen.height - leczText1.height * 2 - 40, leczText1.width + 1, leczText1.height * 2 + 40), "LECZENIE :");
                Time.timeScale = 0;
                Screen.lockCursor = false;
                if (GUI.Button(new Rect(0, Screen.height - leczText1.height * 2 - 20, leczText1.width, leczText1.height), leczText1))
                {
                    // Slow healing costs 20 money now, with health back to 100 twenty seconds
                    // later; WaitForSeconds counts scaled time, so it advances because timeScale
                    // is set back to 1 first.
                    waluta -= 20;
                    leczenie = false;
                    Time.timeScale = 1;
                    Screen.lockCursor = true;
                    StartCoroutine(Leczenie());
                }

                if (GUI.Button(new Rect(0, Screen.height - leczText1.height - 20, leczText1.width, leczText1.height), leczText2))
                {
                    // Instant healing for 30 money; leczenie stays set, but at 100 health the
                    // offer is hidden anyway.
                    waluta -= 30;
                    zycia = 100;
                    Time.timeScale = 1;
                    Screen.lockCursor = true;

                }
                // Declining clears leczenie, so the offer stays away until L is pressed.
                if (GUI.Button(new Rect(0, Screen.height - 20, leczText1.width, 20), "REZYGNACJA"))
                {
                    Time.timeScale = 1;
                    Screen.lockCursor = true;
                    leczenie = false;
                }
            }
        }
        GUI.Box(new Rect(-1, -1, zycia, 23), "______________");
        GUI.Box(new Rect(-1, -1, 100, 63), proba + "  zycia : " + zycia);
        //Dalej po prostu stavucham kolorami waluty :)
        GUI.color = Color.white;
        GUI.Label(new Rect(-1, 21, 100, 22), "punkty:" + punkty + "/" + Przegrana.wymaganePunkty);
        if (waluta <= 0)
        {
            walutaString = "BANKRUT";
            GUI.color = Color.red;
            GUI.Label(new Rect(-1, 37, 100, 22), walutaString);
            StartCoroutine(Koniec());
        }
        else
        {
            walutaString = waluta.ToString("0.0");
            GUI.Label(new Rect(-1, 37, 100, 22), "kasa   :" + walutaString);
        }
    }

    IEnumerator Koniec()
    {
        // Started every frame past the z limit and every GUI call while bankrupt; only the first
        // run plays the sound and uses an attempt.
        if (konczy) yield break;
        konczy = true;
        // The sound plays only when money is left, so a bankrupt end is silent.
        if (waluta > 0)
        {
            audio.PlayOneShot(dzwiekGinie);
        }
        yield return new WaitForSeconds(6);
        // Money is zeroed and health refilled on every end of a run; e.g. proba 3 drops to 2 and
        // the level reloads, while 1 drops to 0 and Przegrana loads.
        waluta = 0;
        zycia = 100;
        proba--;
        if (proba > 0)
        {
            Application.LoadLevel(Menu.aktualnyLewel);
        }
        else
        {
            Destroy(gameObject);
            Application.LoadLevel("Przegrana");
        }
    }

    /// <summary>
    /// Restores full health twenty seconds after the slow-healing choice.
    /// </summary>
    IEnumerator Leczenie()
    {
        yield return new WaitForSeconds(20);
        zycia = 100;
    }

}
