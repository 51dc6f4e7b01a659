/*
 * Shows the win screen over a full-screen texture, with buttons to continue, save, open Ogrze or
 * return to Menu, plus the score against Przegrana.wymaganePunkty.
 */
using UnityEngine;

public class Wygrana : MonoBehaviour 
{
    public Texture aTexture;
    private int szerokoscPrzycisku = 120;
    private int wysokoscPrzycisku = 25;
    // Use this for initialization
	void Start () 
    {
        Screen.lockCursor = false;
	}

    void OnGUI()
    {
        // Draw a texture on the screen using GUI.DrawTexture...
        if (!aTexture)
        {
            Debug.LogError("Assign a Texture in the inspector.");
            return;
        }

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aTexture, ScaleMode.StretchToFill, true, 0);
        
        if (GUI.Button(new Rect(10, 5, szerokoscPrzycisku, wysokoscPrzycisku), "GRAJ DALEJ"))
        {
            // Continues by build index, so after level 5 this loads scene index 6.
            Application.LoadLevel(Menu.aktualnyLewel + 1);
        }
        if (GUI.Button(new Rect(10, 30, szerokoscPrzycisku, wysokoscPrzycisku), "SAVE"))
        {
            // SAVE stores the next level's index, so LOAD on the Przegrana screen resumes after
            // the won level instead of replaying it.
            PlayerPrefs.SetFloat("zycia", Hellion.zycia);
            PlayerPrefs.SetFloat("punkty", Hellion.punkty);
            PlayerPrefs.SetFloat("proba", Hellion.proba);
            PlayerPrefs.SetFloat("waluta", Hellion.waluta);
            PlayerPrefs.SetInt("aktualnyLewel", Menu.aktualnyLewel + 1);
        }
        if (GUI.Button(new Rect(10, 55, szerokoscPrzycisku, wysokoscPrzycisku), "O GRZE"))
        {
            Application.LoadLevel("Ogrze");
        }
        if (GUI.Button(new Rect(10, 80, szerokoscPrzycisku, wysokoscPrzycisku), "MENU"))
        {
            Application.LoadLevel("Menu");
        }
        // Same score layout as the Przegrana screen, but drawn in green instead of red.
        GUI.color = Color.green;
        GUI.Box(new Rect(10, 130, szerokoscPrzycisku, wysokoscPrzycisku * 3), "WYNIK:");
        GUI.Label(new Rect(10, 150, szerokoscPrzycisku, wysokoscPrzycisku * 2), "Punkty: " + Hellion.punkty + "/" + Przegrana.wymaganePunkty);
        GUI.Label(new Rect(10, 170, szerokoscPrzycisku, wysokoscPrzycisku * 2), "Waluta: " + Hellion.waluta.ToString("0.0"));
    }
}
