/*
 * Sets up level 7 with a 300-point target, resets points and adds 50 to Hellion.waluta. It then
 * turns every scene object whose name starts with Circle or Szyba_ into a Szklo target with a box
 * collider and kinematic rigidbody that Rakieta can hit.
 */
using UnityEngine;

public class Sky : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
        Przegrana.wymaganePunkty = 300;
        Hellion.punkty = 0;
        Hellion.waluta += 50;
        Menu.aktualnyLewel = 7;
        Time.timeScale = 1;
        GameObject[] objects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
        
        foreach (GameObject object1 in objects)
        {
            // Names shorter than 6 characters are skipped so that Substring(0, 6) cannot throw.
            if (object1.name.Length >= 6)
            {
                if (object1.name.Substring(0, 6) == "Circle" || object1.name.Substring(0, 6) == "Szyba_")
                {
                    Destroy(object1.collider);
                    
                    object1.AddComponent("BoxCollider");
                    object1.tag = "Szklo";
                        object1.AddComponent("Rigidbody");
                        object1.rigidbody.isKinematic = true;
                        object1.rigidbody.mass = 5;
                }
            }
        }
	}
	
	
}
