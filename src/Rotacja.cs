/*
 * Moves and turns the object from keyboard and mouse input each frame, keeping world y between 20
 * and 290. Horizontal keys plus a quarter-weighted mouse X move it sideways. Vertical input turns
 * it only while it is also moving sideways, and the space key switches vertical input between
 * rising and moving back at double rate.
 */
using UnityEngine;

public class Rotacja : MonoBehaviour 
{

	public float predkoscRotacji;
    float space = 1;
	
	// Update is called once per frame
	void Update ()

	{
        float x = Input.GetAxis("Horizontal") * Time.deltaTime * predkoscRotacji + Input.GetAxis("Mouse X") * predkoscRotacji/4 * Time.deltaTime;
        transform.Translate(Vector3.left * x);

        if (Input.GetAxis("Vertical") != 0 & x != 0)
        {
            transform.Rotate(0, Input.GetAxis("Vertical") * x / 3 * Time.deltaTime * predkoscRotacji, 0);
        }
        float y = Input.GetAxis("Vertical") * predkoscRotacji;

        if (Input.GetKeyDown("space"))
        {
            space = space * -1;
        }
        if (space < 0)
        {
            transform.Translate(Vector3.back * y*2 * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector3.up * y * Time.deltaTime);
        }
        if (transform.position.y > 290)
            transform.position = new Vector3(transform.position.x, 290.0f, transform.position.z);

        if (transform.position.y < 20)
            transform.position = new Vector3(transform.position.x, 20.0f, transform.position.z);
	}
}
