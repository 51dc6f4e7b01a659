/*
 * Enemy rocket that is pushed forward every physics step and lifted while its local y is below
 * 79.5. It is destroyed past z 700, below y 0, or more than 600 units from the Player-tagged
 * object. Hitting the Player takes 10 from Hellion.zycia, attaches smoke to the player, hides the
 * rocket and removes it 5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class RakietaWroga : MonoBehaviour
{

    public float szybkoscRakiety;
    public GameObject Eksplozja;
    public GameObject Dym;
    private GameObject go;

    void FixedUpdate()
    {
        rigidbody.AddRelativeForce(Vector3.forward * szybkoscRakiety);

}
void Update()
{
    if (transform.localPosition.y < 79.5f)
    {
        transform.Translate(Vector3.up * (szybkoscRakiety / 20) * Time.deltaTime);
    }

if (transform.position.z > 700 || transform.position.y < 0 || Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) > 600)
{
    Destroy(gameObject);
}



}
void OnTriggerEnter(Collider trafionyObiekt)
{
if (trafionyObiekt.tag == "Player")
{
    Hellion.zycia -= 10;
    Instantiate(Eksplozja, transform.position, Quaternion.identity);
    go = Instantiate(Dym, transform.position, transform.rotation) as GameObject;
    go.transform.parent = trafionyObiekt.transform;
    transform.position = trafionyObiekt.transform.position;
    gameObject.renderer.enabled = false;
    collider.enabled = false;
    StartCoroutine(Wybuch());
}
}

IEnumerator Wybuch()
{
    Debug.Log("DOSTALEM");
    // Kept alive 5 seconds before removal; its collider is off, so it costs health only once.
    yield return new WaitForSeconds(5);
    Destroy(gameObject);
}
}
