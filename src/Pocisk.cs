/*
 * Projectile that pushes itself with a relative force until it is zasiegPocisku from its spawn
 * point, stops colliding beyond that, and destroys itself beyond twice that. Trigger hits on
 * Szklo, Teren or Wrog objects spawn explosions and may attach smoke to the target. Hits on glass
 * and enemies add to Hellion.punkty. Each hit starts Skalowanie, which destroys the projectile a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class Pocisk : MonoBehaviour
{

    public float szybkoscPocisku;
    public GameObject Eksplozja;
    public GameObject EksplozjaFin;
    public float zasiegPocisku;
    private Vector3 startPocisku;
    public GameObject Dym;
    private GameObject go;


    void Start()
    {
      startPocisku = transform.position;
       
    }
     void FixedUpdate()
     {
        if (Vector3.Distance(startPocisku, transform.position) < zasiegPocisku)
        {
                   // Force along local -z is added each physics step inside the range; beyond it
                   // no more force is added.
                   rigidbody.AddRelativeForce(Vector3.back * szybkoscPocisku);
        }
        
     }
    void Update()
    {
        // With zasiegPocisku 50, the collider turns off past 50 units and the object is destroyed
        // past 100.
        if (Vector3.Distance(startPocisku, transform.position) > zasiegPocisku)
        {
            collider.enabled = false;
        }    
         if (Vector3.Distance(startPocisku, transform.position) > zasiegPocisku*2)
         {
            Destroy(gameObject);
         }

        
    }

    void OnTriggerEnter(Collider trafionyObiekt)//funkcja wykrywajaca zderzenie
    {

       
        if (trafionyObiekt.tag == "Szklo")
        {
            Debug.Log("TRAFIONYszklo");
            Hellion.punkty++;
            Instantiate(EksplozjaFin, transform.position, Quaternion.identity);
            Destroy(trafionyObiekt.gameObject);
            StartCoroutine(Skalowanie());
            gameObject.renderer.enabled = false;
            collider.enabled = false;
            
        }

        if (trafionyObiekt.tag == "Teren")
        {
            Debug.Log("TRAFIONYteren");
            Instantiate(Eksplozja, transform.position, Quaternion.identity);
            // Instantiate names the copy Dym(Clone), so this path lookup skips spawning smoke when
            // the target already has one under that name.
            if(GameObject.Find(trafionyObiekt.name + "/Dym(Clone)") == null)
            {
                go = Instantiate(Dym, transform.localPosition, transform.rotation) as GameObject;
                go.transform.parent = trafionyObiekt.transform;
            }
            gameObject.renderer.enabled = false;
            collider.enabled = false;
            StartCoroutine(Skalowanie());
            
        }
        if (trafionyObiekt.tag == "Wrog")
        {
            Debug.Log("TRAFIONYwrog");
            Instantiate(Eksplozja, transform.position, Quaternion.identity);
            // Each enemy hit removes 10 from the hit craft's Przeciwnik.zycia and scores a point.
            // At zero or below, the target falls under gravity with its collider off.
            trafionyObiekt.GetComponent<Przeciwnik>().zycia -= 10;
            Hellion.punkty++;
            StartCoroutine(Skalowanie());
            if (GameObject.Find(trafionyObiekt.name + "/Dym(Clone)") == null)
            {
                go = Instantiate(Dym, transform.localPosition, transform.rotation) as GameObject;
                go.transform.parent = trafionyObiekt.transform;
            }
            if (trafionyObiekt.GetComponent<Przeciwnik>().zycia <= 0)
            {
                Instantiate(EksplozjaFin, transform.position, Quaternion.identity);
                trafionyObiekt.rigidbody.isKinematic = false;
                trafionyObiekt.rigidbody.useGravity = true;
                trafionyObiekt.rigidbody.mass = 2;
                trafionyObiekt.collider.enabled = false;
                // Only a kill hides the projectile; after a non-fatal hit it stays visible until
                // Skalowanie destroys it.
                gameObject.renderer.enabled = false;
            }
           
        }
    }
    IEnumerator Skalowanie()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
