/*
 * Drives a player craft whose health, money, attempts and score live in Hellion's static fields.
 * While Hellion.zycia is above zero, Update banks the craft toward horizontal input and fires
 * rockets and bullets that spend Hellion.waluta. At zero health the craft sinks and explodes at
 * local y -25. The first contact with a Teren-tagged trigger, that explosion, or an empty balance
 * each start Koniec, which after six seconds uses an attempt and then either reloads the current
 * level or loads Przegrana. OnGUI draws the HUD from the same static fields.
 */
using UnityEngine;
using System.Collections;

public class HelionPion : MonoBehaviour
{
    public float predkoscGracza;
    private float strzal;
    private float strzalP;
    /// <summary>
    /// Negated before each rocket and appended to "wyrzutnia" to name the launch child, so children
    /// wyrzutnia7 and wyrzutnia-7 must exist; dzialko picks wyrzutnia14 and wyrzutnia-14 the same
    /// way.
    /// </summary>
    private float wyrzutnia = 7;
    private float dzialko = 14;
    public GameObject Rakieta;
    public GameObject Eksplozja;
    public GameObject Pocisk;
    private Quaternion rotacja = Quaternion.Euler(0, 0, 90);
    private Quaternion rotacjaL = Quaternion.Euler(0, 0, -90);
    public static float punkty;
    private float pierwszaKolizja;
    private string walutaString = "BANKRUT";
    // Attempts and money live in Hellion.proba and Hellion.waluta, which firing spends; this class
    // reads them under these names.
    public static float proba { get { return Hellion.proba; } set { Hellion.proba = value; } }
    public static float waluta { get { return Hellion.waluta; } }
    public GameObject Dym;
    private bool konczy;
    void OnTriggerEnter(Collider trafionyObiekt)
    {
        if (trafionyObiekt.tag == "Teren" & pierwszaKolizja == 0)
        {
            // Counting the hit makes later terrain contacts skip the explosion, glass release and
            // camera move.
            pierwszaKolizja++;

            Debug.Log("zderzenie");
            StartCoroutine(Koniec());
            Instantiate(Eksplozja, transform.position, Quaternion.identity);
            // Walks every GameObject in the scene. Szklo-tagged ones closer than 100 units to this
            // craft's localPosition become non-kinematic so physics takes them over, and the one
            // named Main Camera crossfades into odjazdKamery.
            foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
            {
                if (go.tag == "Szklo" && Vector3.Distance(go.transform.position, transform.localPosition) < 100)
                {
                    go.rigidbody.isKinematic = false;
                }
                if (go.name == "Main Camera")
                {
                    go.animation.CrossFade("odjazdKamery");
                }

            }

        }
    }

    void Update()
    {
        // The roll is first pulled toward level at rate 2, then toward a ±90 degree roll at rate
        // 1.5 while input points that way, so held input settles between level and full roll.
        if (Hellion.zycia > 0)
        {
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.identity, Time.deltaTime * 2.0f);

            if (Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Mouse X") > 0)
            {
                transform.localRotation = Quaternion.Slerp(transform.localRotation, rotacja, Time.deltaTime * 1.5f);

            }
            if (Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Mouse X") < 0)
            {
                transform.localRotation = Quaternion.Slerp(transform.localRotation, rotacjaL, Time.deltaTime * 1.5f);

            }
            if (Input.GetAxis("Fire1") > 0 && waluta > 0)
            {
                // Rockets come in pairs. At wyrzutnia 7 a press flips it to -7 and fires from
                // wyrzutnia-7; next frame the negative value skips the one-second wait and fires
                // from wyrzutnia7, and the following pair waits a second.
                if (Time.time - strzal >= 1 || wyrzutnia < 0)
                {
                    wyrzutnia = -wyrzutnia;
                    Hellion.waluta -= 1;
                    Vector3 pozycja = transform.Find("wyrzutnia" + wyrzutnia.ToString()).transform.position;
                    Instantiate(Rakieta, pozycja, transform.rotation);
                    strzal = Time.time;
                }
            }

            if (Input.GetAxis("Fire2") > 0 && waluta > 0)
            {
                // Up to 10 shots per second at 0.1 money each, about 1 money per second while
                // Fire2 is held.
                if (Time.time - strzalP >= 0.1)
                {
                    dzialko = -dzialko;
                    Hellion.waluta -= 0.1f;
                    strzalP = Time.time;
                    Vector3 pozycja = transform.Find("wyrzutnia" + dzialko.ToString()).transform.position;
                    Instantiate(Pocisk, pozycja, transform.rotation);

                }
            }
        }


        else
        {
            // After death the craft sinks at a third of predkoscGracza; zeroing that speed at y
            // -25 makes the explosion and Koniec start happen once.
            transform.Translate(Vector3.down * predkoscGracza / 3f * Time.deltaTime);
            if (transform.localPosition.y <= -25 && predkoscGracza > 0)
            {
                predkoscGracza = 0;
                Hellion.zycia = 0;
                Instantiate(Eksplozja, transform.position, Quaternion.identity);
                StartCoroutine(Koniec());
            }
        }
        if (waluta > 0)
        {
            walutaString = Hellion.waluta.ToString("0.0");
        }
        else
        {
            walutaString = "BANKRUT";
            StartCoroutine(Koniec());
        }
    }

    void OnGUI()
    {
        // Above 60 the bar is green, 30 to 60 yellow, under 30 red; its width is zycia pixels, so
        // 100 is a full bar.
        if (Hellion.zycia > 60) GUI.color = Color.green;
        else GUI.color = Color.yellow;
        if (Hellion.zycia < 30)
        {
            GUI.color = Color.red;
        }
        GUI.Box(new Rect(-1, -1, Hellion.zycia, 23), "______________");
        GUI.Box(new Rect(-1, -1, 100, 63), proba + "  zycia : " + Hellion.zycia);
        //Dalej po prostu stavucham kolorami waluty :)
        GUI.color = Color.white;
        GUI.Label(new Rect(-1, 21, 100, 22), "punkty:" + Hellion.punkty + "/" + Przegrana.wymaganePunkty);
        if (waluta <= 0)
        {
            GUI.color = Color.red;
            GUI.Label(new Rect(-1, 37, 100, 22), walutaString);
        }
        else
        {
            GUI.Label(new Rect(-1, 37, 100, 22), "kasa   :" + walutaString);
        }
    }
    IEnumerator Koniec()
    {
        // Started every frame while bankrupt; only the first run uses an attempt.
        if (konczy) yield break;
        konczy = true;
        yield return new WaitForSeconds(6);
        // Health is refilled here because static fields keep their values across
        // Application.LoadLevel.
        Hellion.zycia = 100;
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
}
