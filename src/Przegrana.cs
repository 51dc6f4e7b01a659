/*
 * Shows the end-of-level screen over a full-screen texture, with buttons to retry, load saved
 * progress, open the Ogrze scene or quit, plus the score against wymaganePunkty. wymaganePunkty is
 * static, so the level scripts set it in their Start, and both the win check and this screen read
 * it.
 */
using UnityEngine;

public class Przegrana : MonoBehaviour 
{
    public static int wymaganePunkty = 0;
    public Texture aTexture;
    private int szerokoscPrzycisku = 120;
    private int wysokoscPrzycisku = 25;
    // Use this for initialization
    void Start()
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
        if (GUI.Button(new Rect(10, 5, szerokoscPrzycisku, wysokoscPrzycisku), "JESZCZE RAZ"))
        {
            // Retry sets points, proba and zycia to 0, 3 and 100, then reloads by the index
            // Menu.aktualnyLewel that the level's Start had set.
            Hellion.punkty = 0;
            Hellion.proba = 3;
            Hellion.zycia = 100;
            Application.LoadLevel(Menu.aktualnyLewel);
        }
        if (GUI.Button(new Rect(10, 30, szerokoscPrzycisku, wysokoscPrzycisku), "LOAD"))
        {
            // Reads the keys written by the Wygrana SAVE button. A missing key returns 0, so
            // loading without a save loads scene index 0.
            Hellion.zycia = PlayerPrefs.GetFloat("zycia");
            Hellion.punkty = PlayerPrefs.GetFloat("punkty");
            Hellion.proba = PlayerPrefs.GetFloat("proba");
            Hellion.waluta = PlayerPrefs.GetFloat("waluta");
            Menu.aktualnyLewel = PlayerPrefs.GetInt("aktualnyLewel");
            Application.LoadLevel(Menu.aktualnyLewel);
        }
        if (GUI.Button(new Rect(10, 55, szerokoscPrzycisku, wysokoscPrzycisku), "O GRZE"))
        {
            Application.LoadLevel("Ogrze");
        }
        if (GUI.Button(new Rect(10, 80, szerokoscPrzycisku, wysokoscPrzycisku), "KONIEC"))
        {
            Application.Quit();
        }
        GUI.color = Color.red;
        GUI.Box(new Rect(10, 130, szerokoscPrzycisku, wysokoscPrzycisku * 3), "WYNIK:");
        GUI.Label(new Rect(10, 150, szerokoscPrzycisku, wysokoscPrzycisku * 2), "Punkty: " + Hellion.punkty + "/" + wymaganePunkty);
        GUI.Label(new Rect(10, 170, szerokoscPrzycisku, wysokoscPrzycisku * 2), "Waluta: " + Hellion.waluta.ToString("0.0"));
    }
}
