/*
 * Moves the object sideways with horizontal input and up with vertical input at five times that
 * rate, only while Hellion.zycia is above 0.
 */
using UnityEngine;

public class RuchPunktuPion : MonoBehaviour
{
    public float predkoscRuchu;

    // Update is called once per frame
    void Update()
    {
        if (Hellion.zycia > 0)
        {
            float y = Input.GetAxis("Horizontal") * predkoscRuchu * Time.deltaTime;
            transform.Translate(Vector3.left * y);

            float x = Input.GetAxis("Vertical") * predkoscRuchu * 5 * Time.deltaTime;
            transform.Translate(Vector3.up * x);
        }
    }
}
