/*
 * Checks combat by starting a scene with Game.Start and driving it with Game.Run commands. It then
 * reads the printed lines, objects found by name, and the static fields of Hellion and HelionPion.
 * Time passes only through the wait commands, so every asserted count depends on the exact waits
 * given. Several tests move or destroy scene objects, or overwrite statics between runs, to reach
 * a state quickly. Most tests use the Hellion scene and the first three use scene 7.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>HelionPion's crash, weapons, the enemy craft and the soldier.</summary>
public class CombatTests
{
    [Fact]
    public void HelionPionCrashesOnceOnTheTerrainAndReleasesNearGlass()
    {
        Game.Start("7");
        // The first wait lets the scene start before the stick goes down. Three seconds of descent
        // must give exactly one zderzenie log, one odjazdKamery animation and one explosion copy.
        var printed = Game.Run("wait 0.04", "axis Vertical -1", "wait 3");
        Assert.Single(printed, "log zderzenie");
        Assert.Single(printed, "animation odjazdKamery");
        Assert.Single(Game.All("Eksplozja(Clone)"));
        Assert.True(GameObject.Find("Szyba_1").transform.position.y < 40);
        Assert.True(GameObject.Find("Circle01").rigidbody.isKinematic);
        // Six more seconds reload Poziom7, and proba drops from the 3 that Game.Start set to 2.
        Assert.Contains("load Poziom7", Game.Run("wait 6"));
        Assert.Equal(2, HelionPion.proba);
    }

    [Fact]
    public void HelionPionFiresForMoneyUntilBankrut()
    {
        Game.Start("7");
        // Holding Fire1 for 1.04 s still yields only one pair, so waluta goes from 50 to 48. One
        // round then costs 0.1, which gives the 47.9 label.
        Game.Run("wait 0.04", "axis Fire1 1", "wait 1.04", "axis Fire1 0");
        Assert.Equal(2, Game.All("Rakieta(Clone)").Length);
        Assert.Contains("label kasa   :47.9", Game.Run("axis Fire2 1", "wait 0.02", "axis Fire2 0"));
        Assert.Single(Game.All("Pocisk(Clone)"));

        // With waluta at zero no new shot appears. The three counted below are the two rockets and
        // one round left from before.
        Hellion.waluta = 0;
        var printed = Game.Run("axis Fire1 1", "axis Fire2 1", "wait 1.1");
        Assert.Contains("label BANKRUT", printed);
        Assert.Equal(3, Game.All("Rakieta(Clone)").Length + Game.All("Pocisk(Clone)").Length);
        Assert.Contains("load Poziom7", Game.Run("wait 5"));
    }

    [Fact]
    public void HelionPionSinksAtZeroHealthAndExplodes()
    {
        Game.Start("7");
        Game.Run("wait 0.04");
        // Zero zycia leads to one explosion by 3.7 s. A second explosion follows in the next 0.1
        // s, with Hellion's local height at −25 to the nearest unit.
        Hellion.zycia = 0;
        Game.Run("wait 3.7");
        Assert.Single(Game.All("Eksplozja(Clone)"));
        Game.Run("wait 0.1");
        Assert.Equal(-25, GameObject.Find("Hellion").transform.localPosition.y, 0);
        Assert.Equal(2, Game.All("Eksplozja(Clone)").Length);
    }

    [Fact]
    public void RocketsScoreOnGlassAndTheEnemyWhichFallsForMoreAndExplodeOnTheTerrain()
    {
        Game.Start("Hellion");
        // Moving the glass to x 153 puts it in the rockets' path. One pair then scores 6 and
        // leaves the enemy non-kinematic. Once the enemy is gone three seconds later, the total is
        // 16, that is 10 more.
        GameObject.Find("Szyba").transform.position = new Vector3(153, 50, -60);
        var printed = Game.Run("wait 1", "axis Fire1 1", "wait 0.04", "axis Fire1 0", "wait 3");
        Assert.Single(printed, "log TRAFIONYszklo");
        Assert.Single(printed, "log TRAFIONYwrog");
        Assert.Null(GameObject.Find("Szyba"));
        Assert.Equal(6, Hellion.punkty);
        Assert.False(GameObject.Find("Przeciwnik").rigidbody.isKinematic);
        Game.Run("wait 3");
        Assert.Null(GameObject.Find("Przeciwnik"));
        Assert.Equal(16, Hellion.punkty);

        // A second pair, with the glass and the enemy gone, must log a terrain hit within eight
        // seconds.
        Assert.Contains("log TRAFIONYteren", Game.Run("axis Fire1 1", "wait 0.04", "axis Fire1 0", "wait 8"));
    }

    [Fact]
    public void RoundsScoreOnGlassDamageTheEnemyWithOneSmokeAndFellItAtZero()
    {
        Game.Start("Hellion");
        // About 0.44 s of Fire2 gives one glass hit and three enemy hits. That leaves the enemy's
        // zycia at 70 and the score at 4, with a single Dym copy parented under Przeciwnik.
        var printed = Game.Run("wait 0.04", "axis Fire2 1", "wait 0.44", "axis Fire2 0", "wait 2");
        Assert.Single(printed, "log TRAFIONYszklo");
        Assert.Null(GameObject.Find("Szyba"));
        Assert.Equal(3, printed.Count(l => l == "log TRAFIONYwrog"));
        Assert.Equal(70, GameObject.Find("Przeciwnik").GetComponent<Przeciwnik>().zycia);
        Assert.Equal(4, Hellion.punkty);
        Assert.Single(Game.All("Dym(Clone)"));
        Assert.NotNull(GameObject.Find("Przeciwnik/Dym(Clone)"));

        // At 10 zycia one more round brings the enemy to zero, after which its collider is off and
        // gravity is on.
        GameObject.Find("Przeciwnik").GetComponent<Przeciwnik>().zycia = 10;
        Game.Run("axis Fire2 1", "wait 0.02", "axis Fire2 0", "wait 2");
        GameObject wrog = GameObject.Find("Przeciwnik");
        Assert.False(wrog.collider.enabled);
        Assert.True(wrog.rigidbody.useGravity);

        // The next attempt's enemy has its own full health: three rounds do not fell it.
        Game.Run("load Hellion", "wait 0.04", "axis Fire2 1", "wait 0.44", "axis Fire2 0", "wait 2");
        Assert.True(GameObject.Find("Przeciwnik").collider.enabled);
    }

    [Fact]
    public void RoundsStopCollidingPastTheirRangeAndGoPastTwice()
    {
        Game.Start("Hellion");
        // With the enemy and the glass removed, the round flies free. By 2.5 s it is past z −200
        // with its collider off, and 1.5 s later it has been destroyed.
        Object.Destroy(GameObject.Find("Przeciwnik"));
        Object.Destroy(GameObject.Find("Szyba"));
        Game.Run("wait 0.08", "axis Fire2 1", "wait 0.02", "axis Fire2 0", "wait 2.5");
        GameObject round = GameObject.Find("Pocisk(Clone)");
        Assert.True(round.transform.position.z < -200);
        Assert.False(round.collider.enabled);
        Game.Run("wait 1.5");
        Assert.Null(GameObject.Find("Pocisk(Clone)"));
    }

    [Fact]
    public void EnemyFiresFromAlternatingLaunchersAndItsRocketsAndRammingHurt()
    {
        Game.Start("Hellion");
        // The first enemy rocket is at x 153 just after 2 s and the next at x 167 about 2 s later,
        // so the launchers take turns.
        Game.Run("wait 2.02");
        Assert.Equal(153, GameObject.Find("RakietaWroga(Clone)").transform.position.x);
        Game.Run("wait 2");
        Assert.Equal(167, Game.All("RakietaWroga(Clone)")[1].transform.position.x);
        var printed = Game.Run("wait 3");
        // Two hits within three seconds leave zycia at 79 from 100.
        Assert.Equal(2, printed.Count(l => l == "log DOSTALEM"));
        Assert.Equal(79, Hellion.zycia);
        // Within 100 ahead it sees the player and holds fire.
        Assert.Equal(2, Game.All("RakietaWroga(Clone)").Length);
        // Refilling to 100 isolates what the next eight seconds take.
        Hellion.zycia = 100;
        printed = Game.Run("wait 8");
        Assert.Single(printed, "log KOLIZJA");
        // 50 for ramming, once, then the drain's 1.
        Assert.Equal(49, Hellion.zycia);
    }

    [Theory]
    [InlineData(false, -10)]
    [InlineData(true, 0)]
    public void EscapeCostsTenOnlyWhenNeverHit(bool hit, float punkty)
    {
        Game.Start("Hellion");
        GameObject wrog = GameObject.Find("Przeciwnik");
        // Here useGravity marks the enemy as hit. Placed at z 441, it is gone after one frame, and
        // the 10-point cost applies only when it was never hit.
        wrog.rigidbody.useGravity = hit;
        wrog.transform.position = new Vector3(160, 50, 441);
        Game.Run("wait 0.02");
        Assert.Null(GameObject.Find("Przeciwnik"));
        Assert.Equal(punkty, Hellion.punkty);
    }

    [Fact]
    public void SoldierTurnsToThePlayerWalksAndFiresForward()
    {
        Game.Start("Hellion");
        var printed = Game.Run("wait 2");
        // Within 2 s the soldier must face Hellion to within 5 degrees and have walked more than 2
        // units from (100, 1.5, −60).
        Transform swat = GameObject.Find("Swat").transform;
        Transform gracz = GameObject.Find("Hellion").transform;
        Assert.True(Vector3.Angle(swat.forward, gracz.position - swat.position) < 5);
        Assert.Contains("animation idzie", printed);
        Assert.True(Vector3.Distance(swat.position, new Vector3(100, 1.5f, -60)) > 2);
        Transform naboj = GameObject.Find("Naboje(Clone)").transform;
        Vector3 start = naboj.position;
        // Over 0.1 s the Naboje copy moves about 10 units along its own forward axis, that is
        // about 100 units a second.
        Game.Run("wait 0.1");
        Assert.True(Vector3.Angle(naboj.position - start, naboj.forward) < 1);
        Assert.Equal(10, Vector3.Distance(start, naboj.position), 1);
    }
}
