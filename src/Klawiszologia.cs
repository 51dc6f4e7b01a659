/*
 * Shows a key-help texture at the bottom left: at scene start when Hellion.proba is above 2, on
 * pressing h, or on pressing k, which also switches to aTextureAll.
 */
using UnityEngine;
using System.Collections;

public class Klawiszologia : MonoBehaviour
{

    public Texture aTexture;
    public Texture aTextureAll;
    public KeyCode klawisz;
    public bool klawiszologia;

    void Start()
    {
        if (Hellion.proba > 2)
        {
            klawiszologia = true;
        }
    }
    void Update()
    {
        if (Input.GetKey("k"))
        {
            klawiszologia = true;
            aTexture = aTextureAll;
        }
        if (Input.GetKey("h"))
        {
            klawiszologia = true;
        }
    }
    void OnGUI()
    {
        if (klawiszologia)
        {
            GUI.DrawTexture(new Rect(0, Screen.height - aTexture.height, aTexture.width, aTexture.height), aTexture, ScaleMode.ScaleToFit, true, 0);
            if (Input.GetKey(klawisz))
            {
                klawiszologia = false;
            }
            // Started on every OnGUI pass while shown, so the earliest run hides the help about
            // five seconds after it appeared; holding klawisz hides it sooner.
            StartCoroutine(Kasuj());
        }
    }
    IEnumerator Kasuj()
    {
        yield return new WaitForSeconds(5);
        klawiszologia = false;
    }
}
