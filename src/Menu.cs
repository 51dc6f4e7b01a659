/*
 * Main menu drawn with immediate-mode GUI over a full-screen background. NOWA GRA and the Hellion
 * entry open a panel with name and password fields, whose GRAJ button grants bonuses for fixed
 * entries and loads the Hellion scene. LOAD copies saved values from PlayerPrefs into Hellion's
 * static fields and aktualnyLewel, then loads that level. O GRZE, Wrobis and SkyTower load Ogrze,
 * and KONIEC quits.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{

    public Texture aTexture;
    public Texture aTextureM0;
    public Texture aTextureM1;
    public Texture aTextureM2;
    private int szerokoscPrzycisku = 150;
    private int wysokoscPrzycisku = 25;
    /// <summary>
    /// Level index that Ogrze's KONTYNUUJ and the Koniec coroutines reload; here only LOAD sets it.
    /// </summary>
    public static int aktualnyLewel = 0;
    private bool misja;
    private string nazwaGracza = "Krasnal";
    private string haslo = "haslo";

    void Start()
    {
        Screen.lockCursor = false;
    }
    void OnGUI()
    {

        // Without a background texture nothing is drawn, buttons included.
        if (!aTexture)
        {
            Debug.LogError("Assign a Texture in the inspector.");
            return;
        }
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aTexture, ScaleMode.StretchToFill, true, 0);

        if (misja)
        {
            GUI.DrawTexture(new Rect((Screen.width / 2 - aTextureM1.width / 2), (Screen.height / 2 - aTextureM1.height / 2), aTextureM1.width, aTextureM1.height), aTextureM1, ScaleMode.ScaleToFit, true, 0);
            // Both fields accept at most 39 characters.
            nazwaGracza = GUI.TextField(new Rect(Screen.width / 2 + 135, Screen.height / 2 - 135, szerokoscPrzycisku, wysokoscPrzycisku), nazwaGracza, 39);
            haslo = GUI.TextField(new Rect(Screen.width / 2 + 135, Screen.height / 2 + wysokoscPrzycisku - 135, szerokoscPrzycisku, wysokoscPrzycisku), haslo, 39);
            if (GUI.Button(new Rect(Screen.width / 2 + 298, Screen.height / 2 - 135, szerokoscPrzycisku / 2, wysokoscPrzycisku * 2), "GRAJ"))
            {
                misja = false;
                if (haslo == "fotokubki")
                {
                    // Adds rather than sets, and waluta is static, so each matching GRAJ stacks
                    // another 100, e.g. 0 to 100 to 200.
                    Hellion.waluta += 100;
                }
                if (nazwaGracza == "Kolekcjoner")
                {
                    // Sets attempts to 4 rather than adding one.
                    Hellion.proba = 4;
                }
                Application.LoadLevel("Hellion");
            }
        }

        GUI.Box(new Rect(10, 90, szerokoscPrzycisku, Screen.height - 150), "zadania");
        if (GUI.Button(new Rect(10, 5, szerokoscPrzycisku, wysokoscPrzycisku), "NOWA GRA"))
                   {
                       misja = true;
                   }
        if (GUI.Button(new Rect(10, 30, szerokoscPrzycisku, wysokoscPrzycisku), "O GRZE"))
        {
            Application.LoadLevel("Ogrze");
        }
        if (GUI.Button(new Rect(10, 55, szerokoscPrzycisku, wysokoscPrzycisku), "LOAD"))
        {
            // PlayerPrefs returns 0 for missing keys, so LOAD with nothing saved sets health,
            // score, attempts and money to 0 and loads level 0.
            Hellion.zycia = PlayerPrefs.GetFloat("zycia");
            Hellion.punkty = PlayerPrefs.GetFloat("punkty");
            Hellion.proba = PlayerPrefs.GetFloat("proba");
            Hellion.waluta = PlayerPrefs.GetFloat("waluta");
            aktualnyLewel = PlayerPrefs.GetInt("aktualnyLewel");
            Application.LoadLevel(aktualnyLewel);
        }

        if (GUI.Button(new Rect(10, 110, szerokoscPrzycisku, wysokoscPrzycisku * 2), new GUIContent("    Wrobis", aTextureM0)))
        {
            Application.LoadLevel("Ogrze");
        }
        if (GUI.Button(new Rect(10, 160, szerokoscPrzycisku, wysokoscPrzycisku * 2), new GUIContent("    Hellion", aTextureM1)))
        {
            misja = true;
        }
        if (GUI.Button(new Rect(10, 210, szerokoscPrzycisku, wysokoscPrzycisku * 2), new GUIContent("SkyTower", aTextureM2)))
        {
            Application.LoadLevel("Ogrze");
        }
        if (GUI.Button(new Rect(10, Screen.height - 30, szerokoscPrzycisku, wysokoscPrzycisku), "KONIEC"))
        {
            Application.Quit();
        }

    }
}
