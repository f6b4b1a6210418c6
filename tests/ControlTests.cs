/*
 * Tests the touch-driven character control panel. Each test builds a scene through Isanta and
 * makes a character with Ukkeli. It then sets touches on the panel's button rectangles with
 * Kosketa, runs frames, and checks motion, facing, the animator's Direction integer and jump-sound
 * clones. Ukkeli must run before Isanta.Aloita, so that Awake and Start see the components and
 * button areas already set. Input.touches keeps its value from frame to frame until it is
 * replaced: a press is held by switching to Stationary and released with an empty array.
 */
using UnityEngine;
using Menu;
using Ohjaus_laite;
using Peliukkeli_ohjaus;
using Xunit;

public class ControlTests
{
    /// <summary>
    /// Inactive jump-sound template; the tests count its clones under the name "Hyppyaani(Clone)".
    /// </summary>
    GameObject aani;
    public ControlTests()
    {
        // Clears objects, touches, time and the random seed left by an earlier test, so results do
        // not depend on test order.
        Isanta.UusiScene();
        aani = Isanta.Prefab("Hyppyaani");
    }

    /// <summary>
    /// With character_controller true the character moves through a CharacterController. Otherwise
    /// it gets a BoxCollider and a Rigidbody with gravity off, so it does not fall when no ground
    /// is placed.
    /// </summary>
    Peliukkeli_ohjaus_Hallintapaneeli Ukkeli(float x, float y, bool character_controller)
    {
        GameObject ukkeli = new GameObject("Ukkeli");
        ukkeli.transform.position = new Vector3(x, y, 0);
        if (character_controller)
            ukkeli.AddComponent<CharacterController>();
        else
        {
            ukkeli.AddComponent<BoxCollider>();
            ukkeli.AddComponent<Rigidbody>().useGravity = false;
        }
        // The tests read Direction from this Animator.
        ukkeli.AddComponent<Animator>();
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = ukkeli.AddComponent<Peliukkeli_ohjaus_Hallintapaneeli>();
        // GUI rectangles along the top row: left covers x 0 to 100, jump 600 to 700 and right 700
        // to 800.
        paneeli.nappula_oikealle.alue = new Rect(700, 0, 100, 100);
        paneeli.nappula_vasemmalle.alue = new Rect(0, 0, 100, 100);
        paneeli.nappula_ylos.alue = new Rect(600, 0, 100, 100);
        paneeli.hyppyaani.prefab_to_instantiate = aani;
        return paneeli;
    }

    static void Kosketa(Rect alue, TouchPhase vaihe)
    {
        // GUI y runs down from the top and touch y runs up from the bottom, so y is flipped
        // against Screen.height. Rect(700, 0, 100, 100) becomes a touch at (750, Screen.height -
        // 50). Every earlier touch is replaced by this one.
        Input.touches = new[] { new Touch { position = new Vector2(alue.x + 50, Screen.height - alue.y - 50), phase = vaihe } };
    }

    /// <summary>
    /// The tests expect 1 while running right, 0 when idle or blocked, and 3 in the air.
    /// </summary>
    static int Direction(Component ukkeli) { return ukkeli.GetComponent<Animator>().GetInteger("Direction"); }

    [Fact]
    public void Panel_TouchOnTheRightButtonMovesRight_ReleasedItBrakesToAStop()
    {
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = Ukkeli(0, 0, false);
        Rigidbody rigidbody = paneeli.GetComponent<Rigidbody>();
        Isanta.Aloita();
        // Facing left first (right.x of -1) shows that the later right touch turns the character
        // back.
        Kosketa(paneeli.nappula_vasemmalle.alue, TouchPhase.Began);
        Isanta.Ruudut(1);
        Assert.Equal(-1, paneeli.transform.right.x, 3);
        Kosketa(paneeli.nappula_oikealle.alue, TouchPhase.Began);
        Isanta.Ruudut(1);
        // Began starts the press and Stationary keeps it held for 50 frames, one second at dt
        // 0.02.
        Kosketa(paneeli.nappula_oikealle.alue, TouchPhase.Stationary);
        Isanta.Ruudut(50);

        Assert.Equal(1, paneeli.transform.right.x, 3);
        Assert.Equal(1, Direction(paneeli));
        Assert.InRange(rigidbody.velocity.x, 5, 5.4f);
        float x = paneeli.transform.position.x;

        // Release: Direction drops to 0 within a frame. The velocity reaches 0 within 20 frames
        // while the character drifts 0.5 to 1 unit, so it brakes rather than stopping dead.
        Input.touches = new Touch[0];
        Isanta.Ruudut(1);
        Assert.Equal(0, Direction(paneeli));
        Isanta.Ruudut(20);
        Assert.Equal(0, rigidbody.velocity.x);
        Assert.InRange(paneeli.transform.position.x - x, 0.5f, 1);
    }

    [Fact]
    public void CharacterControllerMover_FallsUnderGravity_StandsOnABox_AndStopsAtAWall()
    {
        // The ground top is at y 0 and the wall spans x 2.5 to 3.5, so the character starting at y
        // 1.5 must fall first.
        Isanta.Laatikko("Maa", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 1));
        Isanta.Laatikko("Seina", new Vector3(3, 1, 0), new Vector3(1, 2, 1));
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = Ukkeli(0, 1.5f, true);
        CharacterController cc = paneeli.GetComponent<CharacterController>();
        Isanta.Aloita();

        Isanta.Ruudut(5);
        // 5 frames is 0.1 s of falling, so the expected downward speed is near 1.
        Assert.InRange(cc.velocity.y, -1.2f, -0.5f);
        Isanta.Ruudut(20);
        Assert.True(cc.isGrounded);
        Assert.Equal(new Vector3(0, 1, 0), paneeli.transform.position);

        Kosketa(paneeli.nappula_oikealle.alue, TouchPhase.Stationary);
        Isanta.Ruudut(60);
        // The character stops at x 2 touching both wall and ground, as the flags show, and being
        // blocked gives Direction 0.
        Assert.Equal(new Vector3(2, 1, 0), paneeli.transform.position);
        Assert.Equal(CollisionFlags.Sides | CollisionFlags.Below, cc.collisionFlags);
        Assert.Equal(0, Direction(paneeli));
    }

    [Fact]
    public void InTheAirDirectionTurnsTo3After0_1s_AndTheJumpSoundIsMadeOnce()
    {
        // Starting at y 10 with no ground keeps it airborne for the whole test.
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = Ukkeli(0, 10, true);
        Isanta.Aloita();
        // At 4 frames (0.08 s) there is no air state and no sound. By 6 frames (0.12 s) Direction
        // is 3, and over 20 more frames exactly one sound clone is made.
        Isanta.Ruudut(4);
        Assert.Equal(0, Direction(paneeli));
        Assert.Equal(0, Isanta.Maara("Hyppyaani(Clone)"));
        Isanta.Ruudut(2);
        Assert.Equal(3, Direction(paneeli));
        Isanta.Ruudut(20);
        Assert.Equal(1, Isanta.Maara("Hyppyaani(Clone)"));
    }

    [Fact]
    public void AJumpButtonThatAcceptsOnlyBegan_PushesForOneFrameOfAHeldPress_TouchedOrVirtual()
    {
        Isanta.Laatikko("Maa", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 1));
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = Ukkeli(0, 1, true);
        // Own setting with only Began checked, so a held Stationary touch should not push again.
        paneeli.nappula_ylos.hyvaksytyt_kosketukset = new HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin { maaritetaanko = HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin.Maaritetaanko.maaritan_itse, Began = true };
        CharacterController cc = paneeli.GetComponent<CharacterController>();
        Isanta.Aloita();
        // Two frames let the character settle on the ground before the press.
        Isanta.Ruudut(2);

        Kosketa(paneeli.nappula_ylos.alue, TouchPhase.Began);
        Isanta.Ruudut(1);
        Kosketa(paneeli.nappula_ylos.alue, TouchPhase.Stationary);
        Isanta.Ruudut(2);
        // one push of 300 for a frame, less gravity: 5.8 up, then falling off at 9.81 a second
        Assert.InRange(cc.velocity.y, 5.5f, 5.7f);
        Isanta.Ruudut(80);
        Assert.True(cc.isGrounded);

        Input.touches = new Touch[0];
        // Reaches the jump button through the panel's control chain: controlled component 1 and
        // its positive input. It is pressed by the helper with no touch present.
        Button_elem ylos = paneeli.peliukkeli_ohjaus.ohjausvoiman_hallitsija.hallittavat_ohjaus_komponentit[1].ohjaus_elementti.positiivinen_ohjaus;
        VirtuaalisenNappulan_PainajaApuri painaja = new VirtuaalisenNappulan_PainajaApuri(ylos);
        painaja.AsetaUusiTila(true);
        Isanta.Ruudut(3);
        // Three frames later painettu is already false, so a held virtual press also pushes once.
        // The lower speed range reflects one more frame of gravity than the touched case.
        Assert.False(ylos.painettu);
        Assert.InRange(cc.velocity.y, 5.1f, 5.5f);
        Isanta.Ruudut(80);
        Assert.True(cc.isGrounded);
    }

    [Fact]
    public void TopSpeedFollowsTheTagOfTheSurfaceUnderTheCharacter()
    {
        // "Jaa" covers x -10 to 0 and "Maa" covers x 0 to 10. The tagged entry caps top speed at 2
        // there, while Maa keeps the default of about 5.
        Isanta.Laatikko("Jaa", new Vector3(-5, -0.5f, 0), new Vector3(10, 1, 1)).tag = "Jaa";
        Isanta.Laatikko("Maa", new Vector3(5, -0.5f, 0), new Vector3(10, 1, 1));
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = Ukkeli(-9, 0.5f, false);
        paneeli.huippunopeudet_x_alustoittain.Add(new OhjausKomponentti.AlustanMukainenParametri("Jaa", 2));
        Isanta.Aloita();
        Kosketa(paneeli.nappula_oikealle.alue, TouchPhase.Stationary);

        // 100 frames at about 2 units a second carry the character from -9 to near -5, still on
        // Jaa. After 100 more it is on Maa and runs at about 5.
        Isanta.Ruudut(100);
        Assert.InRange(paneeli.transform.position.x, -6, -4);
        Assert.InRange(paneeli.GetComponent<Rigidbody>().velocity.x, 2, 2.4f);
        Isanta.Ruudut(100);
        Assert.InRange(paneeli.GetComponent<Rigidbody>().velocity.x, 5, 5.4f);
    }
}
