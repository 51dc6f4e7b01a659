/*
 * Scrolls the level's ground forward and keeps its local z between -100 and 460. Start sets the
 * shared level number and target score and resets points. Reaching z 460 starts Wygrana, which
 * waits 12 seconds and then loads the win or lose scene by comparing Hellion.punkty with
 * Przegrana.wymaganePunkty.
 */
using System.Collections;
using UnityEngine;

public class Podloze : MonoBehaviour
{
    public float predkoscPodloza;
    // Use this for initialization
   void  Start ()
    {
        Menu.aktualnyLewel = 5;
        Przegrana.wymaganePunkty = 300;
        Hellion.punkty = 0;
        // Adds to the amount carried over from earlier scenes instead of resetting it.
        Hellion.waluta += 50;
        Time.timeScale = 1;
    }
	
    // Update is called once per frame
	void Update ()
    {
        transform.Translate(Vector3.forward * predkoscPodloza * Time.deltaTime);
        if (transform.localPosition.z < -100)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -100);
        }
        if (transform.localPosition.z > 460)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 460);
            StartCoroutine(Wygrana());
        }
        // Scaling by 0.9 every frame leaves about 35% of the speed after 10 frames.
        if (Hellion.zycia <= 0)
            predkoscPodloza *= 0.9f;

    }

    IEnumerator Wygrana()
    {
        yield return new WaitForSeconds(12);
        if (Hellion.punkty >= Przegrana.wymaganePunkty)
        {
            Application.LoadLevel("Wygrana");
        }
        else
        {

            Application.LoadLevel("Przegrana");
        }
    }
}
