/*
 * Screen drawn over a full-screen background: MENU loads the Menu scene, KONTYNUUJ loads the level
 * index in Menu.aktualnyLewel, and KONIEC quits.
 */
using UnityEngine;

public class Ogrze : MonoBehaviour {

    public Texture aTexture;
    private int szerokoscPrzycisku = 120;
    private int wysokoscPrzycisku = 30;

    void OnGUI()
    {

        // With no background assigned it logs an error and draws no buttons.
        if (!aTexture)
        {
            Debug.LogError("Assign a Texture in the inspector.");
            return;
        }
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aTexture, ScaleMode.StretchToFill, true, 0);



        if (GUI.Button(new Rect(10, 10, szerokoscPrzycisku, wysokoscPrzycisku), "MENU"))
        {
            Application.LoadLevel("Menu");
        }
        if (GUI.Button(new Rect(10, 50, szerokoscPrzycisku, wysokoscPrzycisku), "KONTYNUUJ"))
        {
            Application.LoadLevel(Menu.aktualnyLewel);
        }
        if (GUI.Button(new Rect(10, 90, szerokoscPrzycisku, wysokoscPrzycisku), "KONIEC"))
        {
            Application.Quit();
        }
    }
}
