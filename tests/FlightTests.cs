/*
 * Drives the player's flight, shooting, healing, controls overlay and level endings through
 * Game.Start and Game.Run. It then checks printed GUI lines, the world positions of named objects,
 * and the statics of Hellion and Menu. Where throws a NullReferenceException when no object has
 * the given name. Expected values depend on exact wait lengths, and several tests overwrite
 * Hellion.zycia, waluta or proba between runs to reach a state quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player helicopter, steering and aiming, the controls overlay and the levels.</summary>
public class FlightTests
{
    static Vector3 Where(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    [Fact]
    public void HellionShowsItsHudAndFiresRocketPairsAndRoundsForMoney()
    {
        Game.Start("Hellion");
        // After two frames the HUD prints zycia 100, punkty 0 of 300 and waluta 50.0.
        var printed = Game.Run("wait 0.04");
        Assert.Contains("box 3  zycia : 100", printed);
        Assert.Contains("label punkty:0/300", printed);
        Assert.Contains("label kasa   :50.0", printed);

        Game.Run("wait 1", "axis Fire1 1", "wait 0.04", "axis Fire1 0");
        Assert.Equal(2, Game.All("Rakieta(Clone)").Length);
        // One rocket pair costs 2, from 50 to 48. Then 0.3 s of Fire2 fires three rounds at 0.1
        // each, from 48 to 47.7.
        Assert.Equal(48, Hellion.waluta);
        Game.Run("axis Fire2 1", "wait 0.3", "axis Fire2 0");
        Assert.Equal(3, Game.All("Pocisk(Clone)").Length);
        Assert.Equal(47.7f, Hellion.waluta, 3);
    }

    [Theory]
    [InlineData(3, "load Hellion")]
    [InlineData(1, "load Przegrana")]
    public void NoMoneyMeansNoFireAndBankrutThenKoniec(float proba, string loaded)
    {
        Game.Start("Hellion");
        Game.Run("wait 0.04");
        Hellion.waluta = 0;
        // With proba 3 the attempt reloads Hellion, and with proba 1 it ends at Przegrana. Either
        // way proba loses one.
        Hellion.proba = proba;
        var printed = Game.Run("axis Fire1 1", "axis Fire2 1", "wait 1.5");
        // BANKRUT must be drawn in red, and no shot may leave while waluta is zero.
        Assert.Contains(Engine.Drawn, d => d.Line == "label BANKRUT" && d.Color.Equals(Color.red));
        Assert.Equal(0, Game.All("Rakieta(Clone)").Length + Game.All("Pocisk(Clone)").Length);
        Assert.DoesNotContain("sound dzwiekGinie", printed);
        // The load must fall between 4.4 and 4.6 s after the 1.5 s run.
        Assert.DoesNotContain(loaded, Game.Run("wait 4.4"));
        Assert.Contains(loaded, Game.Run("wait 0.2"));
        Assert.Equal(proba - 1, Hellion.proba);
    }

    [Fact]
    public void HealthDrainsByOneEveryThreeSecondsBelowFull()
    {
        Game.Start("Hellion");
        Game.Run("wait 0.04");
        Hellion.zycia = 90;
        // Three seconds take exactly one unit off, so 90 becomes 89.
        Game.Run("wait 3");
        Assert.Equal(89, Hellion.zycia);
    }

    [Fact]
    public void HealOfferPausesAndEachChoiceDoesWhatItCosts()
    {
        Game.Start("Hellion");
        Game.Run("wait 0.04");
        Hellion.zycia = 25;
        Hellion.waluta = 100;
        // At 25 zycia with 100 waluta, both options show and timeScale drops to 0.
        var printed = Game.Run("wait 0.02");
        Assert.Contains("box LECZENIE :", printed);
        Assert.Contains("button leczText1", printed);
        Assert.Contains("button leczText2", printed);
        Assert.Equal(0, Time.timeScale);

        // REZYGNACJA closes the offer and restores timeScale 1, and key l reopens it.
        Assert.DoesNotContain("box LECZENIE :", Game.Run("click REZYGNACJA", "wait 0.04"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("box LECZENIE :", Game.Run("key l", "wait 0.04"));

        // leczText2 costs 30 and heals at once: waluta goes from 100 to 70 and zycia to 100.
        Game.Run("click leczText2", "wait 0.02");
        Assert.Equal(100, Hellion.zycia);
        Assert.Equal(70, Hellion.waluta);

        Hellion.zycia = 25;
        // leczText1 costs 20, taking waluta from 70 to 50, and leaves time running. The offer
        // stays closed for 19 s, and zycia is back at 100 by 20 s.
        Game.Run("wait 0.02", "click leczText1", "wait 0.02");
        Assert.Equal(50, Hellion.waluta);
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("box LECZENIE :", Game.Run("wait 19"));
        Game.Run("wait 1");
        Assert.Equal(100, Hellion.zycia);
    }

    [Fact]
    public void FlyingPastMinus350EndsTheAttemptWithTheDeathSound()
    {
        Game.Start("Hellion");
        Game.Run("wait 0.04");
        GameObject.Find("Hellion").transform.position = new Vector3(160, 50, -351);
        // Past z −350 the death sound plays in the first frame only. The level then reloads within
        // six seconds, with proba going from 3 to 2 and waluta back at 50.
        Assert.Contains("sound dzwiekGinie", Game.Run("wait 0.02"));
        Assert.DoesNotContain("sound dzwiekGinie", Game.Run("wait 0.02"));
        Assert.Contains("load Hellion", Game.Run("wait 6"));
        Game.Run("wait 0.02");
        Assert.Equal(2, Hellion.proba);
        Assert.Equal(50, Hellion.waluta);
    }

    [Fact]
    public void AtZeroHealthHellionFallsAndExplodes()
    {
        Game.Start("Hellion");
        Game.Run("wait 0.04");
        Hellion.zycia = 0;
        // After 0.2 s of falling, Hellion is at height 46 to one decimal with no explosion yet,
        // and one appears in the next 0.1 s.
        Game.Run("wait 0.2");
        Assert.Equal(46, Where("Hellion").y, 1);
        Assert.Equal(0, Game.All("Eksplozja(Clone)").Length);
        Game.Run("wait 0.1");
        Assert.Equal(1, Game.All("Eksplozja(Clone)").Length);
        Assert.Contains("load Hellion", Game.Run("wait 6"));
    }

    [Fact]
    public void RotacjaStrafesClimbsTurnsAndKeepsHeightWithin20To290()
    {
        Game.Start("Hellion");
        // Horizontal 1 for a second takes x below 158, and Vertical 1 for a second reaches height
        // 250.
        Game.Run("axis Horizontal 1", "wait 1", "axis Horizontal 0");
        Assert.True(Where("Hellion").x < 158);
        Game.Run("axis Vertical 1", "wait 1");
        Assert.Equal(250, Where("Hellion").y, 0);
        // Ten seconds down clamp height at 20. Lifting Gracz to 300 clamps Hellion to 290 within
        // one frame.
        Game.Run("axis Vertical -1", "wait 10");
        Assert.Equal(20, Where("Hellion").y);
        GameObject.Find("Gracz").transform.position = new Vector3(160, 300, 0);
        Game.Run("axis Vertical 0", "wait 0.02");
        Assert.Equal(290, Where("Hellion").y);

        // After space, Vertical moves z below −7 while height stays at 290, and Horizontal then
        // turns Gracz.
        Game.Run("key space", "axis Vertical 1", "wait 1");
        Assert.Equal(290, Where("Hellion").y);
        Assert.True(Where("Hellion").z < -7);
        Game.Run("axis Horizontal 1", "wait 0.1");
        Assert.NotEqual(0, GameObject.Find("Gracz").transform.localRotation.y);
    }

    [Fact]
    public void AimPointsMoveAndRuchPunktuStaysInItsBox()
    {
        Game.Start("Hellion");
        // One second with both axes at −1 puts Punkt at (260, 0, −400), and two more seconds stop
        // x at 295.
        Game.Run("axis Horizontal -1", "axis Vertical -1", "wait 1");
        Assert.Equal(new Vector3(260, 0, -400), Where("Punkt"));
        Game.Run("wait 2");
        Assert.Equal(295, Where("Punkt").x);
        // The vertical move comes after the bounds, so it may leave the box for one frame.
        Assert.Equal(-397, Where("Punkt").z, 0);

        // In level 6 the opposite axes for one second give (60, 500, −500), compared as text.
        Game.Start("6");
        Game.Run("axis Horizontal 1", "axis Vertical 1", "wait 1");
        Assert.Equal(new Vector3(60, 500, -500).ToString(), Where("Punkt").ToString());
    }

    [Fact]
    public void ControlsOverlayShowsAtTheFirstAttemptAndOnItsKeys()
    {
        Game.Start("Hellion");
        // Without the enemy, no heal offer pauses the closing.
        Object.Destroy(GameObject.Find("Przeciwnik"));
        // On the first attempt the overlay stays up for just under 5 s.
        Assert.Contains("texture klawisze", Game.Run("wait 4.9"));
        Assert.DoesNotContain("texture klawisze", Game.Run("wait 0.2"));
        // Each frame shown started a 5 s close, so a key shows it again once those have run.
        Assert.Contains("texture klawisze", Game.Run("wait 5", "key h", "wait 0.02"));
        // Escape hides klawisze, and k shows klawiszeWszystkie for just under 5 s.
        Assert.DoesNotContain("texture klawisze", Game.Run("key escape", "wait 0.04"));
        Assert.Contains("texture klawiszeWszystkie", Game.Run("wait 5", "key k", "wait 4.9"));
        Assert.DoesNotContain("texture klawiszeWszystkie", Game.Run("wait 0.2"));

        // At proba 2 the overlay does not appear.
        Game.Start("Hellion");
        Hellion.proba = 2;
        Assert.DoesNotContain("texture klawisze", Game.Run("wait 0.1"));
    }

    [Theory]
    [InlineData("Hellion", 300, 300, 12, "load Wygrana")]
    [InlineData("Hellion", 300, 299, 12, "load Przegrana")]
    [InlineData("6", 200, 200, 5, "load Wygrana")]
    [InlineData("6", 200, 199, 5, "load Przegrana")]
    public void LevelsScrollToTheirEndThenJudgeThePoints(string level, int target, float points, float delay, string loaded)
    {
        // Hellion needs 300 points with a 12 s delay, and level 6 needs 200 with a 5 s delay. One
        // point short gives Przegrana instead of Wygrana.
        Game.Start(level);
        var printed = Game.Run("wait 0.04");
        Assert.Contains("label punkty:0/" + target, printed);
        Assert.Equal(50, Hellion.waluta);
        // Teren moves 10 units a second, from 440 to 450 in one second, then stops at 460.
        GameObject.Find("Teren").transform.position = new Vector3(160, 0, 440);
        Game.Run("wait 1");
        Assert.Equal(450, Where("Teren").z, 0);
        Hellion.punkty = points;
        Game.Run("wait 1");
        Assert.Equal(460, Where("Teren").z);
        // The result scene must not load until the delay after the stop has run, checked 0.1 s
        // either side.
        Assert.DoesNotContain(loaded, Game.Run("wait " + (delay - 0.1f)));
        Assert.Contains(loaded, Game.Run("wait 0.1"));
    }

    [Fact]
    public void SkyMakesGlassTargetsOfCircleAndSzybaOnly()
    {
        // In scene 7, Szyba_1 and Circle01 must become kinematic Szklo bodies of mass 5 with
        // colliders. Okno keeps Untagged with no Rigidbody, and Menu.aktualnyLewel is 7.
        Game.Start("7");
        Game.Run("wait 0.04");
        foreach (string name in new[] { "Szyba_1", "Circle01" })
        {
            GameObject glass = GameObject.Find(name);
            Assert.Equal("Szklo", glass.tag);
            Assert.True(glass.rigidbody.isKinematic);
            Assert.Equal(5, glass.rigidbody.mass);
            Assert.NotNull(glass.collider);
        }
        Assert.Equal("Untagged", GameObject.Find("Okno").tag);
        Assert.Null(GameObject.Find("Okno").rigidbody);
        Assert.Equal(7, Menu.aktualnyLewel);
    }
}
