/*
 * Checks the menu-side scenes by clicking buttons and typing into fields through Game.Run. It then
 * reads the printed load, scene and quit lines and the statics of Hellion, Menu and Przegrana.
 * Save and load tests work through the PlayerPrefs file that Game.Start set, deleting it first so
 * no earlier save carries over.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The menu, info, win and loss screens.</summary>
public class MenuTests
{
    [Fact]
    public void MenuCodesGiveMoneyAndAttemptsThenLoadHellion()
    {
        Game.Start("Menu");
        Assert.Contains("field haslo", Game.Run("click NOWA GRA", "wait 0.1"));
        // Typed exactly as shown, the two codes raise proba from 3 to 4 and bring waluta to 150
        // before GRAJ loads Hellion.
        var printed = Game.Run("type haslo fotokubki", "type Krasnal Kolekcjoner", "click GRAJ", "wait 0.04");
        Assert.Contains("load Hellion", printed);
        // Podloze adds its own 50 when the level starts.
        Assert.Equal(150, Hellion.waluta);
        Assert.Equal(4, Hellion.proba);
    }

    [Fact]
    public void WrongCodesChangeNothing()
    {
        Game.Start("Menu");
        // A changed letter or a changed case in the codes leaves only Podloze's 50 and the
        // starting 3.
        Game.Run("click Hellion", "wait 0.02", "type haslo fotokubek", "type Krasnal kolekcjoner", "click GRAJ", "wait 0.04");
        Assert.Equal(50, Hellion.waluta);
        Assert.Equal(3, Hellion.proba);
    }

    [Theory]
    [InlineData("Menu", "O GRZE", "Ogrze")]
    [InlineData("Menu", "Wrobis", "Ogrze")]
    [InlineData("Menu", "SkyTower", "Ogrze")]
    [InlineData("Ogrze", "MENU", "Menu")]
    [InlineData("Wygrana", "O GRZE", "Ogrze")]
    [InlineData("Wygrana", "MENU", "Menu")]
    [InlineData("Przegrana", "O GRZE", "Ogrze")]
    public void ButtonsLoadTheirScene(string scene, string button, string loaded)
    {
        Game.Start(scene);
        // These buttons print a scene line rather than a load line.
        Assert.Contains("scene " + loaded, Game.Run("click " + button, "wait 0.02"));
    }

    [Theory]
    [InlineData("Menu")]
    [InlineData("Ogrze")]
    [InlineData("Przegrana")]
    public void KoniecQuits(string scene)
    {
        Game.Start(scene);
        // KONIEC must print quit and set Engine.quit within a second.
        Assert.Contains("quit", Game.Run("click KONIEC", "wait 1"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void OgrzeContinuesTheCurrentLevel()
    {
        Game.Start("Ogrze");
        Menu.aktualnyLewel = 3;
        // With Menu.aktualnyLewel at 3, KONTYNUUJ must load Przegrana.
        Assert.Contains("load Przegrana", Game.Run("click KONTYNUUJ", "wait 0.02"));
    }

    [Fact]
    public void WygranaShowsTheResultAndGoesOnToTheNextLevel()
    {
        Game.Start("Wygrana");
        Hellion.punkty = 12;
        Hellion.waluta = 7.5f;
        Przegrana.wymaganePunkty = 300;
        var printed = Game.Run("wait 0.02");
        // Wygrana prints punkty against Przegrana.wymaganePunkty, and the waluta. With level 5,
        // GRAJ DALEJ loads Poziom6.
        Assert.Contains("label Punkty: 12/300", printed);
        Assert.Contains("label Waluta: 7.5", printed);
        Menu.aktualnyLewel = 5;
        Assert.Contains("load Poziom6", Game.Run("click GRAJ DALEJ", "wait 0.02"));
    }

    [Fact]
    public void SaveOnWygranaIsRestoredByLoadOnTheMenu()
    {
        Game.Start("Wygrana");
        File.Delete(PlayerPrefs.file);
        Hellion.zycia = 80;
        Hellion.punkty = 310;
        Hellion.proba = 2;
        Hellion.waluta = 12.5f;
        Menu.aktualnyLewel = 2;
        // After SAVE, LOAD on the menu restores all four values, sets Menu.aktualnyLewel to 3 (one
        // past the saved 2) and loads Przegrana.
        Game.Run("click SAVE", "wait 0.02");

        Game.Start("Menu");
        Assert.Contains("load Przegrana", Game.Run("click LOAD", "wait 0.02"));
        Assert.Equal(new[] { 80f, 310f, 2f, 12.5f }, new[] { Hellion.zycia, Hellion.punkty, Hellion.proba, Hellion.waluta });
        Assert.Equal(3, Menu.aktualnyLewel);
    }

    [Fact]
    public void LoadWithNoSaveGivesZerosAndTheMenu()
    {
        Game.Start("Przegrana");
        File.Delete(PlayerPrefs.file);
        Hellion.waluta = 40;
        // Without a save file, LOAD zeroes all four values, including the waluta of 40, and loads
        // Menu.
        Assert.Contains("load Menu", Game.Run("click LOAD", "wait 0.02"));
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { Hellion.zycia, Hellion.punkty, Hellion.proba, Hellion.waluta });
    }

    [Fact]
    public void JeszczeRazResetsAndReloadsTheLevel()
    {
        Game.Start("Przegrana");
        Hellion.punkty = 40;
        Hellion.proba = 0;
        Hellion.zycia = 0;
        Menu.aktualnyLewel = 1;
        // JESZCZE RAZ sets punkty to 0, proba to 3 and zycia to 100, and with level 1 loads Ogrze.
        Assert.Contains("load Ogrze", Game.Run("click JESZCZE RAZ", "wait 0.02"));
        Assert.Equal(new[] { 0f, 3f, 100f }, new[] { Hellion.punkty, Hellion.proba, Hellion.zycia });
    }
}
