/*
 * Flies the player's rocket: FixedUpdate pushes it along its local back axis until it is half of
 * zasiegRakiet from its start. Beyond zasiegRakiet gravity takes over, and past four times that
 * distance or below y -20 it is destroyed. On hitting Szklo, Wrog or Teren it spawns an explosion,
 * hides itself, disables its collider and is removed 3 seconds later.
 */
using System.Collections;
using UnityEngine;

public class Rakieta : MonoBehaviour 
{

	public float szybkoscRakiety;
	public GameObject Eksplozja;
    public GameObject EksplozjaFin;
	public float zasiegRakiet;
	private Vector3 startRakiety;
	// Use this for initialization
    void Start()
    {
        startRakiety = transform.position;
    }
    void FixedUpdate()
    {
        if (Vector3.Distance(startRakiety, transform.position) < zasiegRakiet/2)
        {
            rigidbody.AddRelativeForce(Vector3.back * szybkoscRakiety);
        }
    }
    void Update()
    {
        // Lifts the rocket at a twentieth of its thrust value per second while its local y is
        // under 79.5.
        if (transform.localPosition.y < 79.5f)
        {
            transform.Translate(Vector3.up * (szybkoscRakiety/20) * Time.deltaTime);
        }
        if (Vector3.Distance(startRakiety, transform.position) > zasiegRakiet)
        {
            rigidbody.isKinematic = false;
            rigidbody.useGravity = true;
        }
        if (Vector3.Distance(startRakiety, transform.position) > zasiegRakiet*4 || transform.position.y < -20)
        {
            Destroy(gameObject);
        }
}

    void OnTriggerEnter(Collider trafionyObiekt)
    {
        if (trafionyObiekt.tag == "Szklo")
        {
            Debug.Log("TRAFIONYszklo");
            Hellion.punkty+=1;
            Instantiate(EksplozjaFin, transform.position, Quaternion.identity);
            Destroy(trafionyObiekt.gameObject);
            StartCoroutine(Skalowanie());
            rigidbody.useGravity = true;
            // Hiding the rocket instead of destroying it at once lets Skalowanie's 3-second wait
            // run, because destroying the object would stop the coroutine.
            gameObject.renderer.enabled = false;

            collider.enabled = false;

        }
        if (trafionyObiekt.tag == "Wrog")
        {
            Debug.Log("TRAFIONYwrog");
            Hellion.punkty += 5;
            Instantiate(EksplozjaFin, transform.position, Quaternion.identity);
            // The hit enemy stops being kinematic and gets gravity, so it can fall to y 20, where
            // Przeciwnik destroys it for 10 more points.
            trafionyObiekt.rigidbody.isKinematic = false;
            trafionyObiekt.rigidbody.useGravity = true;
            trafionyObiekt.rigidbody.mass = 2;
            StartCoroutine(Skalowanie());
            rigidbody.useGravity = true;
            gameObject.renderer.enabled = false;

            collider.enabled = false;

        }
        if (trafionyObiekt.tag == "Teren")
        {
            Debug.Log("TRAFIONYteren");
            Instantiate(Eksplozja, transform.position, Quaternion.identity);
            StartCoroutine(Skalowanie());
            rigidbody.useGravity = true;
            gameObject.renderer.enabled = false;

            collider.enabled = false;
        }
        

    }



	IEnumerator Skalowanie()
	{
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}
}
