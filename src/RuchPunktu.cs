/*
 * Moves a point on its local x/z plane from keyboard and mouse input while Hellion.zycia is above
 * 0. Horizontal keys and a quarter-weighted mouse X shift it sideways, and vertical keys and mouse
 * Y move it back or forward.
 */
using UnityEngine;

public class RuchPunktu : MonoBehaviour 
{
	public float predkoscRuchu;
	
	// Update is called once per frame
	void Update ()

	{
        if (Hellion.zycia > 0)
        {
            float x = Input.GetAxis("Horizontal") * predkoscRuchu * Time.deltaTime + Input.GetAxis("Mouse X") * predkoscRuchu / 4 * Time.deltaTime;
            transform.Translate(Vector3.left * x);
		
            if (transform.localPosition.x > 295)
            {
                transform.localPosition = new Vector3(295, transform.localPosition.y, transform.localPosition.z);
            }
            if (transform.localPosition.x < 25)
            {
                transform.localPosition = new Vector3(25, transform.localPosition.y, transform.localPosition.z);
		}
            // The clamps run before the vertical move, so that move can leave the point outside x
            // 25..295 or z -640..-399 until the next frame clamps it.
            if (transform.localPosition.z < -640)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -640);
            }
            if (transform.localPosition.z > -399)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -399);
            }
		

            float y = Input.GetAxis("Vertical") * predkoscRuchu  * Time.deltaTime + Input.GetAxis("Mouse Y") * predkoscRuchu / 4 * Time.deltaTime;
            transform.Translate(Vector3.back * y);
        }
	}
}
