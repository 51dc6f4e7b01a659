/*
 * Moves its object along its local forward axis at predkoscAtaku units per second.
 */
using UnityEngine;

public class Atak : MonoBehaviour
{

    public float predkoscAtaku;

    void Update()
    {
        transform.Translate(Vector3.forward * predkoscAtaku * Time.deltaTime);
    }
}
