/*
 * Scrolls the ground like Podloze, but for level 6 with a 200-point target. It translates along
 * the local left axis, clamps local z to -100..460, and on reaching 460 starts Wygrana, which
 * waits 5 seconds before choosing the win or lose scene.
 */
using System.Collections;
using UnityEngine;

public class Podloze1 : MonoBehaviour {

    public float predkoscPodloza;
    // Use this for initialization
   void  Start ()
    {
        Menu.aktualnyLewel = 6;
        Przegrana.wymaganePunkty = 200;
        // The += keeps the amount from earlier levels and adds 50 on each start.
        Hellion.waluta += 50;
        Hellion.punkty = 0;
        Time.timeScale = 1;
    }
	
    // Update is called once per frame
	void Update ()
    {
        transform.Translate(Vector3.left * predkoscPodloza * Time.deltaTime);
        if (transform.localPosition.z < -100)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -100);
        }
        if (transform.localPosition.z > 460)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 460);
            StartCoroutine (Wygrana());
        }
        if (Hellion.zycia <= 0)
            predkoscPodloza *= 0.9f;
    }
    IEnumerator Wygrana()
    {
        // The score is checked only after the delay, so points earned during these 5 seconds still
        // count.
        yield return new WaitForSeconds(5);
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
