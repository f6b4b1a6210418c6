/*
 * Drives the guard AI end to end. Each test starts from the scene built by the constructor: a
 * ground slab and a player box on layer 8. It gives a guard a character controller, a character
 * panel and an AI panel whose modes come from Moodi, then moves the scene on with Isanta.Ruudut.
 * It then checks positions, the detector's state, the chosen mode and which panel buttons are
 * held. xUnit makes a new instance for every test, so each one begins with a fresh scene. Panel
 * settings changed after Vartija but before Isanta.Aloita are the ones the AI starts with.
 */
using System.Collections.Generic;
using UnityEngine;
using Artificial_Intelligence;
using Peliukkeli_ohjaus;
using Menu;
using Target_ohjaus;
using Xunit;
using Valinnat = Artificial_Intelligence.Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin.ToimintaMoodiValinnat;
using Tyyppi = Artificial_Intelligence.LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Tyyppi;

public class AiTests
{
    /// <summary>
    /// The player box is 1 by 2 by 1 at y 1, so its bottom rests on the ground's top face at y 0.
    /// Layer 8 is the only layer the guard's detector mask, 1 &lt;&lt; 8, takes in.
    /// </summary>
    GameObject pelaaja;
    public AiTests()
    {
        Isanta.UusiScene();
        // The ground slab is 60 wide (x -30 to 30), with its top face at y 0: centre -0.5, height
        // 1.
        Isanta.Laatikko("Maa", new Vector3(0, -0.5f, 0), new Vector3(60, 1, 1));
        pelaaja = Isanta.Laatikko("Pelaaja", new Vector3(20, 1, 0), new Vector3(1, 2, 1));
        pelaaja.layer = 8;
    }

    // a guard at x on the ground, with a character panel whose buttons lie off screen, and an AI panel
    static Artificial_Intelligence_Hallintapaneeli Vartija(float x, params Valinnat[] moodit)
    {
        GameObject vartija = new GameObject("Vartija");
        // At y 1 the controller's default box, 2 high, has its bottom on the ground at y 0.
        vartija.transform.position = new Vector3(x, 1, 0);
        vartija.AddComponent<CharacterController>();
        vartija.AddComponent<Animator>();
        Peliukkeli_ohjaus_Hallintapaneeli ohjaus = vartija.AddComponent<Peliukkeli_ohjaus_Hallintapaneeli>();
        ohjaus.nappula_ylos.hyvaksytyt_kosketukset.maaritetaanko = HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin.Maaritetaanko.maaritan_itse;
        ohjaus.nappula_ylos.hyvaksytyt_kosketukset.Began = true;
        Artificial_Intelligence_Hallintapaneeli ai = vartija.AddComponent<Artificial_Intelligence_Hallintapaneeli>();
        // Detection reaches 8 units and only layer 8, so the player at x 20 starts out of range of
        // a guard near 0.
        ai.asetukset.targetin_havaitsija = new TargetinHavaitsija_Parametrit_Hallintapaneeliin { max_distance_to_target = 8, layerMask = 1 << 8, hakuvali_kun_ei_targettia = 0.1f, nakoyhteyden_testausvali = 0.1f };
        ai.asetukset.esteen_havaitsija = new EsteenHavaitsija_Parametrit_Hallintapaneeliin { havaintoetaisyys = 2, havaintokorkeus = -0.8f };
        // The tests read modes back by the same index from tekoaly.toimintamoodit, so the order
        // given here matters.
        ai.asetukset.toimintamoodi_valinnat = new List<Valinnat>(moodit);
        return ai;
    }

    static Valinnat Moodi(Tyyppi tyyppi, bool havaitsematta, bool nakee, params float[] kohteet_x)
    {
        // havaitsematta sets the flags for no detection and for a detection made, nakee those for
        // seeing the target in front and behind, matching the detector states of the same names. A
        // mode is chosen when the detector's state is one it is flagged for.
        Valinnat valinnat = new Valinnat { ei_havaintoa = havaitsematta, havainto_tehty = havaitsematta, nakee = nakee, nakee_takana = nakee };
        valinnat.asetukset = new ToimintaMoodi_Parametrit_Hallintapaneeliin
        {
            liikekohteiden_maarittaja = new LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin
            {
                tyyppi = tyyppi,
                asetukset_staattinen = new Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin { kohteet = new List<Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet>(), odotusviive_kaannyttaessa = 1 },
                asetukset_Targetin_Sijainnista_Riippuva = new Targetin_Sijainnista_Riippuva_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin { target_position_parameters = new Koordinaattiasetukset_Hallintapaneeliin { maaritystapa = Koordinaattiasetukset_Hallintapaneeliin.Maaritystapa.suhteessa_transform_positioniin, koordinaattiparametri = new Vector2(-2, 0) } }
            },
            liikuttaja = new Liikuttaja_Parametrit_Hallintapaneeliin { liikkumistapa = Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Kavelija_ja_hyppy },
            ampuja = new AseenKayttaja_Parametrit_Hallintapaneeliin { spawnerin_asetukset = new GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin { delaytime = 0.5f } }
        };
        foreach (float x in kohteet_x)
            valinnat.asetukset.liikekohteiden_maarittaja.asetukset_staattinen.kohteet.Add(new Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet(new Vector2(x, 0), null));
        return valinnat;
    }

    /// <summary>
    /// Component 0's positive button is held while the guard heads toward larger x and its negative
    /// one toward smaller x, as the tests below rely on.
    /// </summary>
    static Button_elem Nappula(Artificial_Intelligence_Hallintapaneeli ai, int komponentti, bool positiivinen)
    {
        Ohjaus.Ohjaus_elementti elementti = ai.GetComponent<Peliukkeli_ohjaus_Hallintapaneeli>().peliukkeli_ohjaus.ohjausvoiman_hallitsija.hallittavat_ohjaus_komponentit[komponentti].ohjaus_elementti;
        return positiivinen ? elementti.positiivinen_ohjaus : elementti.negatiivinen_ohjaus;
    }

    [Fact]
    public void Panel_PatrolsItsWaypoints_WaitsAtTheEnd_AndComesBack()
    {
        // Waypoints are at x -3 and 3, with the guard starting between them at 0; it walks to -3
        // first.
        Transform vartija = Vartija(0, Moodi(Tyyppi.Staattinen, true, false, -3, 3)).transform;
        Isanta.Aloita();
        Isanta.Ruudut(30);
        Assert.InRange(vartija.position.x, -3, -2);
        // It crosses to the waypoint at 3 and stops between 3 and 4.
        Isanta.Ruudut(110);
        float paassa = vartija.position.x;
        Assert.InRange(paassa, 3, 4);
        // These steps fall within the wait at the end set by odotusviive_kaannyttaessa in Moodi,
        // so x must not change at all.
        Isanta.Ruudut(30);
        Assert.Equal(paassa, vartija.position.x);
        // Heading back toward -3, it is between 0 and 3 after 40 more steps.
        Isanta.Ruudut(40);
        Assert.InRange(vartija.position.x, 0, 3);
    }

    [Fact]
    public void ATargetComingIntoView_SwitchesToTheModeFlaggedForIt_AndTheGuardHeadsForTheTargetPosition_ThenPatrolsAgainWhenItIsGone()
    {
        // Mode 0 follows the target and carries a shooter, and is flagged for seeing it. Mode 1
        // patrols -3 to 3 and is flagged for no detection or a lost one.
        Valinnat seuraa = Moodi(Tyyppi.Targetin_sijainnista_riippuva, false, true);
        seuraa.asetukset.lisaa_ampuja = true;
        Artificial_Intelligence_Hallintapaneeli ai = Vartija(0, seuraa, Moodi(Tyyppi.Staattinen, true, false, -3, 3));
        ai.asetukset.lisaa_targetin_havaitsija = true;
        ai.asetukset.targetin_havaitsija.nakoyhteyden_testausvali = 0;
        Isanta.Aloita();
        // With the player at 20, beyond the 8-unit range, the patrol is the active mode.
        Isanta.Ruudut(50);
        Artificial_Intelligence_Handling tekoaly = ai.tekoaly;
        Assert.Equal(tekoaly.toimintamoodit[1].moodi, tekoaly.nykyinen_moodi);
        // turned at -3, heading for 3
        Assert.True(Nappula(ai, 0, true).painettu);

        // At x 4 the player is within range, so the follow mode takes over and the goal becomes x
        // 4 - 2 = 2, y 1, to the guard's right.
        pelaaja.transform.position = new Vector3(4, 1, 0);
        Isanta.Ruudut(15);
        Assert.Equal(tekoaly.toimintamoodit[0].moodi, tekoaly.nykyinen_moodi);
        Assert.Equal(new Vector2(2, 1), tekoaly.this_Modified_GameObject.target_position);
        Assert.True(Nappula(ai, 0, true).painettu);
        // Walking toward x 2, the guard ends up between 1 and 3.
        Isanta.Ruudut(100);
        Assert.InRange(ai.transform.position.x, 1, 3);

        // followed past the patrol's end at 3, then taken out of range right after a shot: the
        // patrol is chosen again and walks from where the guard stands, and the shoot button is let go
        pelaaja.transform.position = new Vector3(9, 1, 0);
        Isanta.Ruudut(100);
        Button_elem ampumis_nappula = ai.GetComponent<Peliukkeli_ohjaus_Hallintapaneeli>().ampumis_nappula;
        // This loop ends only once the shooter presses the button, so the player is moved away on
        // the very step of a shot.
        while (!ampumis_nappula.painettu)
            Isanta.Ruudut(1);
        pelaaja.transform.position = new Vector3(20, 1, 0);
        // This tracks the smallest x reached, starting from the patrol's right end. Going below -3
        // shows the patrol walked from the guard's spot all the way to and past its left waypoint.
        float vasemmalla = 3;
        int painallukset = 0;
        for (int i = 0; i < 400; i++)
        {
            Isanta.Ruudut(1);
            vasemmalla = Mathf.Min(vasemmalla, ai.transform.position.x);
            if (ampumis_nappula.painettu) painallukset++;
        }
        Assert.Equal(tekoaly.toimintamoodit[1].moodi, tekoaly.nykyinen_moodi);
        Assert.True(vasemmalla < -3);
        // No step of the 400 may show the shoot button held once the target is gone.
        Assert.Equal(0, painallukset);
    }

    [Fact]
    public void TheTargetDetector_SeesInFront_SeesBehind_AndLosesSightBehindAWallOrOutOfRange()
    {
        // A single waypoint at 0 keeps the guard in place, and flagging every state means no mode
        // switch moves it.
        Artificial_Intelligence_Hallintapaneeli ai = Vartija(0, Moodi(Tyyppi.Staattinen, true, true, 0));
        ai.asetukset.lisaa_targetin_havaitsija = true;
        Isanta.Aloita();
        Isanta.Ruudut(5);
        TargetinHavaitsija havaitsija = ai.tekoaly.targetin_havaitsija;
        Assert.Equal(TargetinHavaitsija.Havaintotila.ei_havaintoa, havaitsija.havaintotila);
        // Each case gives the player's x, whether a wall stands between, and the state expected
        // after 10 steps. The cases are 3 in front, -3 behind, -3 behind a wall, and 10, beyond
        // the 8-unit range.
        foreach (var odotettu in new[] { new { x = 3f, seina = false, tila = TargetinHavaitsija.Havaintotila.nakee },
                                         new { x = -3f, seina = false, tila = TargetinHavaitsija.Havaintotila.nakee_takana },
                                         new { x = -3f, seina = true, tila = TargetinHavaitsija.Havaintotila.havainto_tehty },
                                         new { x = 10f, seina = false, tila = TargetinHavaitsija.Havaintotila.havainto_tehty } })
        {
            pelaaja.transform.position = new Vector3(odotettu.x, 1, 0);
            // The wall spans x -1.75 to -1.25 and y -0.5 to 2.5, crossing the line from the guard
            // at (0, 1) to the player at (-3, 1).
            GameObject seina = odotettu.seina ? Isanta.Laatikko("Seina", new Vector3(-1.5f, 1, 0), new Vector3(0.5f, 3, 1)) : null;
            Isanta.Ruudut(10);
            Assert.Equal(odotettu.tila, havaitsija.havaintotila);
            // The target object stays the player even after sight is lost.
            Assert.Equal(pelaaja, ai.tekoaly.this_Modified_GameObject.target_gameobject);
            Object.Destroy(seina);
        }
    }

    [Fact]
    public void TheShooter_PressesTheShootButtonAtItsTimersPace_WhileItHasATarget()
    {
        Valinnat ampuva = Moodi(Tyyppi.Targetin_sijainnista_riippuva, false, true);
        ampuva.asetukset.lisaa_ampuja = true;
        // Mode 0 follows and shoots when the target is seen; mode 1 stands at 0 otherwise.
        Artificial_Intelligence_Hallintapaneeli ai = Vartija(0, ampuva, Moodi(Tyyppi.Staattinen, true, false, 0));
        ai.asetukset.lisaa_targetin_havaitsija = true;
        Isanta.Aloita();
        Button_elem ampumis_nappula = ai.GetComponent<Peliukkeli_ohjaus_Hallintapaneeli>().ampumis_nappula;
        int painallukset = 0;
        // The player starts at 20, out of the 8-unit range, so no shot may come.
        for (int i = 0; i < 110; i++)
        {
            Isanta.Ruudut(1);
            if (ampumis_nappula.painettu) painallukset++;
        }
        Assert.Equal(0, painallukset);

        pelaaja.transform.position = new Vector3(4, 1, 0);
        for (int i = 0; i < 105; i++)
        {
            Isanta.Ruudut(1);
            if (ampumis_nappula.painettu) painallukset++;
        }
        // This counts steps on which the button reads pressed, with the spawner delay of 0.5 from
        // Moodi setting the pace.
        Assert.Equal(4, painallukset);
    }

    [Fact]
    public void AnObstacleAhead_MakesAWalkerThatMayJumpJumpOverIt_AndStopsOneThatMayNot()
    {
        // The same scene runs once per movement type, and UusiScene clears the first run's guard
        // before the second.
        foreach (Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi tyyppi in new[] { Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Kavelija_ja_hyppy, Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Kavelija })
        {
            Isanta.UusiScene();
            Isanta.Laatikko("Maa", new Vector3(0, -0.5f, 0), new Vector3(60, 1, 1));
            // The block spans x -2.25 to -1.75 and y 0 to 0.5, on the guard's way to its first
            // waypoint at -5.
            Isanta.Laatikko("Este", new Vector3(-2, 0.25f, 0), new Vector3(0.5f, 0.5f, 1));
            Valinnat partio = Moodi(Tyyppi.Staattinen, true, false, -5, 5);
            partio.asetukset.liikuttaja.liikkumistapa = tyyppi;
            Artificial_Intelligence_Hallintapaneeli ai = Vartija(0, partio);
            // Only this test adds the obstacle detector, with the reach of 2 and height of -0.8
            // set in Vartija.
            ai.asetukset.lisaa_esteen_havaitsija = true;
            Isanta.Aloita();
            float korkein = 0, vasemmalla = 0;
            for (int i = 0; i < 100; i++)
            {
                Isanta.Ruudut(1);
                korkein = Mathf.Max(korkein, ai.transform.position.y);
                vasemmalla = Mathf.Min(vasemmalla, ai.transform.position.x);
            }
            bool hyppaa = tyyppi == Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Kavelija_ja_hyppy;
            // A centre above 1.5 puts the guard's bottom above 0.5, clear of the block's top. A
            // walker stopped at the block keeps its centre near -1.25, never below -3.
            Assert.Equal(hyppaa, korkein > 1.5f);
            Assert.Equal(hyppaa, vasemmalla < -3);
        }
    }

    [Fact]
    public void GoingBackAndForthInPlace_LatchesTheStop()
    {
        // This wall, 4 high, spans x -2.25 to -1.75 and blocks the way to -5. With no obstacle
        // detector, the guard walks into it and stops with its centre at -1.25.
        Isanta.Laatikko("Seina", new Vector3(-2, 2, 0), new Vector3(0.5f, 4, 1));
        Artificial_Intelligence_Hallintapaneeli ai = Vartija(0, Moodi(Tyyppi.Staattinen, true, false, -5, 5));
        Isanta.Aloita();
        Isanta.Ruudut(20);
        Liikuttaja liikuttaja = ai.tekoaly.nykyinen_moodi.liikuttaja;
        Assert.False(liikuttaja.liikkeen_keskeytys);
        // Early on it still heads left toward -5, so the negative button is held.
        Assert.True(Nappula(ai, 0, false).painettu);

        Isanta.Ruudut(100);
        // Once held at the wall, the stop latches and both buttons are let go.
        Assert.True(liikuttaja.liikkeen_keskeytys);
        Assert.False(Nappula(ai, 0, false).painettu);
        Assert.False(Nappula(ai, 0, true).painettu);
    }
}
