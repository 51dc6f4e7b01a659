/*
 * Runs each frame as an enemy: it lifts itself when ground is within 0.2 units below, and once the
 * target comes within zasieg of the "celownik" child while Hellion.zycia is positive, poziom stays
 * true and it keeps turning toward and approaching the target. While in range, it also fires
 * Naboje from that child at most once per predkoscStrzalu seconds.
 */
using UnityEngine;

public class Swat : MonoBehaviour {
    public Transform target;
    public int moveSpeed;
    public int rotationSpeed;
    public int maxDistance;
    public GameObject Naboje;
    public float predkoscStrzalu;
    public float zasieg;
    
    private Transform myTransform; // this transform

     void Awake() {
        myTransform = transform; // cache transform
    }

     void Start() { 

    }

    /// <summary>
    /// Time.time of the last shot; starting at 0, the first shot waits until Time.time reaches
    /// predkoscStrzalu.
    /// </summary>
    float strzal;
    bool poziom;
  
    void Update() {
        if (Physics.Raycast(transform.position, -Vector3.up, 0.2f)) {
            transform.Translate(0, 1 * moveSpeed * Time.deltaTime, 0);
        }

        if (Vector3.Distance(transform.Find("celownik").transform.position, target.position) < zasieg & Hellion.zycia > 0){
            poziom = true;
            // Fires only with nothing within 50 units straight ahead of the aiming child, and the
            // target within 5 degrees of facing.
            if (!Physics.Raycast(transform.Find("celownik").transform.position, transform.TransformDirection(Vector3.forward), 50)) {
                if (Vector3.Angle(transform.forward, target.position - transform.position) < 5)
                    if (Time.time - strzal >= predkoscStrzalu) {
                        Vector3 pozycja = transform.Find("celownik").transform.position;
                        Instantiate(Naboje, pozycja, transform.rotation);

                        strzal = Time.time;
                    }
            }
        }

        Debug.DrawLine(myTransform.Find("celownik").transform.position, target.position, Color.yellow);
        if (poziom) {
            // The slerp starts from the child's rotation, not this object's.
            myTransform.rotation = Quaternion.Slerp(myTransform.Find("celownik").transform.rotation, Quaternion.LookRotation(target.position - myTransform.Find("celownik").transform.position), rotationSpeed * Time.deltaTime);
            if ((Vector3.Distance(target.position, myTransform.position) > maxDistance) & Physics.Raycast(transform.Find("celownik").transform.position, transform.TransformDirection(-Vector3.up), 10)) {

                myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;

                animation.CrossFade("idzie");

            }
            // Undoes this frame's forward step when an obstacle is within 5 units ahead or no
            // ground lies within 10 units below the child.
            if (Physics.Raycast(myTransform.position, transform.TransformDirection(Vector3.forward), 5) || !Physics.Raycast(transform.Find("celownik").transform.position, transform.TransformDirection(-Vector3.up), 10)) {
                myTransform.position -= myTransform.forward * moveSpeed * Time.deltaTime;
            }

        }


    }
}
