// The scenes that the game's scripts load, by build index. They hold only what the scripts use:
// plain objects, boxes and blank textures stand for the art.
using System;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes.Clear();
        Engine.Scenes.AddRange(new (string, Action)[]
        {
            ("Menu", Menu),
            ("Ogrze", () => new GameObject("Ogrze").AddComponent<Ogrze>().aTexture = Tex("tlo")),
            ("Wygrana", () => new GameObject("Wygrana").AddComponent<Wygrana>().aTexture = Tex("tlo")),
            ("Przegrana", () => new GameObject("Przegrana").AddComponent<Przegrana>().aTexture = Tex("tlo")),
            (null, null),
            ("Hellion", () => Level(5)),
            ("Poziom6", () => Level(6)),
            ("Poziom7", Level7),
        });
    }

    static Texture Tex(string name)
    {
        return new Texture(name, 128, 64);
    }

    static void Menu()
    {
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.aTexture = Tex("tlo");
        menu.aTextureM0 = Tex("misjaWrobis");
        menu.aTextureM1 = Tex("misjaHellion");
        menu.aTextureM2 = Tex("misjaSkyTower");
    }

    static GameObject Obj(string name, float x, float y, float z, string tag = "Untagged", GameObject parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static void Box(GameObject g, float x, float y, float z, bool body = false, bool kinematic = true)
    {
        g.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
        if (!body) return;
        Rigidbody r = g.AddComponent<Rigidbody>();
        r.isKinematic = kinematic;
        r.useGravity = false;
    }

    /// <summary>A prefab with a box, a free body without gravity and a renderer.</summary>
    static GameObject Projectile(string name, float length)
    {
        GameObject g = GameObject.Prefab(name);
        Box(g, length / 2, length / 2, length, true, false);
        g.AddComponent<Renderer>();
        return g;
    }

    static GameObject eksplozja, eksplozjaFin, dym, rakieta, pocisk;

    /// <summary>The prefabs of the player's weapons, their explosions and smoke.</summary>
    static void Weapons()
    {
        eksplozja = GameObject.Prefab("Eksplozja");
        eksplozjaFin = GameObject.Prefab("EksplozjaFin");
        dym = GameObject.Prefab("Dym");
        rakieta = Projectile("Rakieta", 4);
        Rakieta r = rakieta.AddComponent<Rakieta>();
        r.szybkoscRakiety = 50;
        r.zasiegRakiet = 300;
        r.Eksplozja = eksplozja;
        r.EksplozjaFin = eksplozjaFin;
        pocisk = Projectile("Pocisk", 2);
        Pocisk p = pocisk.AddComponent<Pocisk>();
        p.szybkoscPocisku = 100;
        p.zasiegPocisku = 200;
        p.Eksplozja = eksplozja;
        p.EksplozjaFin = eksplozjaFin;
        p.Dym = dym;
    }

    /// <summary>
    /// The player "Hellion" with its launchers, under a rig steered by Rotacja: the helicopter's
    /// fall is measured in the rig's space, below the height that Rotacja keeps.
    /// </summary>
    static GameObject Player(float x, float y)
    {
        GameObject rig = Obj("Gracz", x, y, 0);
        rig.AddComponent<Rotacja>().predkoscRotacji = 200;
        GameObject gracz = Obj("Hellion", x, y, 0, "Player", rig);
        Box(gracz, 20, 20, 20, true);
        foreach (int w in new[] { 7, -7, 14, -14 })
            Obj("wyrzutnia" + w, x + w, y, 0, parent: gracz);
        return gracz;
    }

    /// <summary>Levels 5 and 6: scrolling terrain, the player, an aim point, an enemy craft, glass and a soldier.</summary>
    static void Level(int lewel)
    {
        Weapons();
        GameObject teren = Obj("Teren", 160, 0, 0, "Teren");
        Box(teren, 3000, 2, 3000);
        if (lewel == 5)
        {
            teren.AddComponent<Podloze>().predkoscPodloza = 10;
        }
        else
        {
            // Podloze1 moves along local left, so the terrain is turned to scroll along z.
            teren.transform.rotation = Quaternion.Euler(0, 90, 0);
            teren.AddComponent<Podloze1>().predkoscPodloza = 10;
        }

        GameObject gracz = Player(160, 50);
        gracz.AddComponent<AudioSource>();
        Hellion h = gracz.AddComponent<Hellion>();
        h.predkoscGracza = 20;
        h.Rakieta = rakieta;
        h.Pocisk = pocisk;
        h.Eksplozja = eksplozja;
        h.leczText1 = Tex("leczText1");
        h.leczText2 = Tex("leczText2");
        h.dzwiekGinie = new AudioClip("dzwiekGinie");
        Klawiszologia k = gracz.AddComponent<Klawiszologia>();
        k.aTexture = Tex("klawisze");
        k.aTextureAll = Tex("klawiszeWszystkie");
        k.klawisz = KeyCode.Escape;

        GameObject punkt = Obj("Punkt", 160, 0, -500);
        if (lewel == 5) punkt.AddComponent<RuchPunktu>().predkoscRuchu = 100;
        else punkt.AddComponent<RuchPunktuPion>().predkoscRuchu = 100;

        GameObject rakietaWroga = Projectile("RakietaWroga", 4);
        RakietaWroga rw = rakietaWroga.AddComponent<RakietaWroga>();
        rw.szybkoscRakiety = 50;
        rw.Eksplozja = eksplozja;
        rw.Dym = dym;
        GameObject wrog = Obj("Przeciwnik", 160, 50, -160, "Wrog", teren);
        Box(wrog, 40, 30, 20, true);
        Obj("celownik", 160, 50, -160, parent: wrog);
        Obj("wyrzutnia7", 167, 50, -160, parent: wrog);
        Obj("wyrzutnia-7", 153, 50, -160, parent: wrog);
        Przeciwnik p = wrog.AddComponent<Przeciwnik>();
        p.RakietaWroga = rakietaWroga;
        p.target = gracz.transform;
        p.Eksplozja = eksplozja;
        p.EksplozjaGleba = GameObject.Prefab("EksplozjaGleba");
        p.Dym = dym;

        Box(Obj("Szyba", 146, 50, -60, "Szklo"), 6, 10, 6);

        GameObject naboje = GameObject.Prefab("Naboje");
        naboje.AddComponent<Atak>().predkoscAtaku = 100;
        GameObject swat = Obj("Swat", 100, 1.5f, -60);
        Obj("celownik", 100, 2.5f, -60, parent: swat);
        swat.AddComponent<Animation>();
        Swat s = swat.AddComponent<Swat>();
        s.target = gracz.transform;
        s.moveSpeed = 2;
        s.rotationSpeed = 5;
        s.maxDistance = 30;
        s.zasieg = 150;
        s.predkoscStrzalu = 1;
        s.Naboje = naboje;
    }

    /// <summary>
    /// Level 7: Sky, the player with HelionPion above high ground, glass targets and the camera.
    /// HelionPion measures the glass from its local place, so the level lies about the origin.
    /// </summary>
    static void Level7()
    {
        Weapons();
        new GameObject("Sky").AddComponent<Sky>();
        Box(Obj("Teren", 0, 0, 0, "Teren"), 3000, 44, 3000);
        HelionPion h = Player(0, 40).AddComponent<HelionPion>();
        h.predkoscGracza = 20;
        h.Rakieta = rakieta;
        h.Pocisk = pocisk;
        h.Eksplozja = eksplozja;
        h.Dym = dym;
        Obj("Szyba_1", 0, 40, -50);
        Obj("Circle01", 0, 40, -300);
        Obj("Okno", 0, 40, -50);
        Obj("Main Camera", 0, 80, 60).AddComponent<Animation>();
    }
}
