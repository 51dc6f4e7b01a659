/*
 * Drives one enemy: it is destroyed for 10 points at y 20 or below, removed past z 440, and fires
 * RakietaWroga rockets at target when close and lined up. Contact with a Player-tagged trigger
 * turns on gravity, takes 50 from Hellion.zycia once, parents smoke to a Hellion-named object and
 * destroys the enemy 3 seconds later through Krzyk.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class Przeciwnik : MonoBehaviour 
{
	public GameObject RakietaWroga;
	public Transform target;
	private float strzal;
    private float pierwszaKolizja;
    public GameObject Eksplozja;
    public GameObject EksplozjaGleba;
    public GameObject Dym;
    private GameObject go;

    private float wyrzutnia = 7f;

	public float zycia = 100f;

    void Update()
	{
        if (transform.position.y <= 20)
        {
            Instantiate(EksplozjaGleba, transform.position, Quaternion.identity);
            Destroy(gameObject);
            Hellion.punkty += 10;
        }
        if (transform.position.z > 440)
        {
            Destroy(gameObject);
            // Only an enemy that has not yet been given gravity by a hit loses the 10 points.
            if (!rigidbody.useGravity)
               Hellion.punkty -= 10;
        }

            if (Vector3.Distance (transform.Find("celownik").transform.position, target.position) < 150)
            {
		// Besides being in range, a shot needs nothing within 100 units ahead of celownik, a
		// heading within 5 degrees of target, 2 seconds since the last shot and Hellion.zycia
		// above 0.
		if(!Physics.Raycast(transform.Find("celownik").transform.position, transform.TransformDirection(Vector3.forward), 
		                    100)
		   && Vector3.Angle(transform.forward, target.position - transform.position) < 5 
		   && Time.time - strzal >= 2 & Hellion.zycia > 0)
		{
                // Alternates launchers: starting from 7, shots use child wyrzutnia-7, then
                // wyrzutnia7, and so on.
                wyrzutnia = -wyrzutnia;
        Vector3 pozycja = transform.Find("wyrzutnia" + wyrzutnia.ToString()).transform.position;
        Instantiate(RakietaWroga, pozycja, transform.rotation);
                    strzal = Time.time;
		}
}
	}

    void OnTriggerEnter(Collider trafionyObiekt)
    {
        if (trafionyObiekt.tag == "Player")
        {
            rigidbody.useGravity = true;
            Instantiate(Eksplozja, transform.position, Quaternion.identity);
            GameObject[] objects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));

            foreach (GameObject object1 in objects)
            {
                if (Regex.IsMatch(object1.name, "Hellion", RegexOptions.IgnoreCase) && pierwszaKolizja == 0)
                {
                    go = Instantiate(Dym, transform.position, transform.rotation) as GameObject;
                    go.transform.parent = object1.transform;
                    Hellion.zycia -= 50;
                    if (Hellion.zycia <= 0)
                   Hellion.zycia = 0;
                    pierwszaKolizja++;
                }
            }
            StartCoroutine(Krzyk());
        }
    }
    IEnumerator Krzyk()
    {
        Debug.Log("KOLIZJA");

        yield return new WaitForSeconds(3);
        Instantiate(EksplozjaGleba, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
