// Plays Unity's part on the engine stand-in (stubs/UnityEngine, not Unity): places GameObjects with
// the project's MonoBehaviours, fills their panels as the inspector would, runs frames in Unity's
// order, sets touches, and prints what it sees. One scene per argument: player, ai, targets.
using Console = System.Console;
using Array = System.Array;
using System.Collections.Generic;
using UnityEngine;
using Menu;
using Peliukkeli_ohjaus;
using Target_ohjaus;
using Artificial_Intelligence;

static class Program
{
    /// <summary>
    /// Fixed step for every simulated frame: Ruutu adds it to Time.time once per frame, so the
    /// player scene's 200 frames span 4 s, the AI scene's 900 span 18 s and the targets scene's 450
    /// span 9 s.
    /// </summary>
    const float dt = 0.02f;

    /// <summary>
    /// Builds a named object at paikka with a BoxCollider of size koko; the scenes use it for
    /// ground, walls and obstacles, and Prefab uses it for the prefab templates. With a ground
    /// centre at y −0.5 and height 1, the top lies at y 0.
    /// </summary>
    static GameObject Laatikko(string nimi, Vector3 paikka, Vector3 koko)
    {
        GameObject laatikko = new GameObject(nimi);
        laatikko.transform.position = paikka;
        laatikko.AddComponent<BoxCollider>().size = koko;
        return laatikko;
    }

    // Awake on every object, then Start, as Unity does when a scene is loaded.
    static void Aloita()
    {
        // Two separate passes, so every object's Awake has run before any Start, whichever order
        // the objects are listed in; a Start that reads another component finds that component's
        // Awake already done.
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("Awake");
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("Start");
    }

    // One frame: FixedUpdate, physics, Update, OnGUI.
    static void Ruutu()
    {
        // Both steps are set to dt, so code in FixedUpdate and in Update sees the same 0.02 s
        // whichever of the two it reads.
        Time.deltaTime = Time.fixedDeltaTime = dt;
        // Time is advanced once, before any callback, so every callback in a frame sees the same
        // Time.time; the player scene's printouts every tenth frame therefore step by 0.20 s.
        Time.time += dt;
        // The object list is fetched anew for each pass, so an object created in an earlier pass
        // of the frame can already receive the later messages.
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("FixedUpdate");
        // Physics steps between FixedUpdate and Update, so velocities and forces set in
        // FixedUpdate have moved the bodies before Update reads their positions.
        Physics.Simulate(dt);
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("Update");
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("OnGUI");
    }

    /// <summary>
    /// Gives a touch at the rectangle's centre: Rect(700, 380, 100, 100) has its centre at (750,
    /// 430), which becomes a touch at x 750, y Screen.height − 430.
    /// </summary>
    static Touch Kosketus(Rect alue, TouchPhase vaihe)
    {
        // GUI areas count from the top of the screen, touches from the bottom.
        return new Touch { position = new Vector2(alue.x + alue.width / 2, Screen.height - (alue.y + alue.height / 2)), phase = vaihe };
    }

    /// <summary>
    /// Gives a character the control panel with five 100 × 100 buttons on one row at GUI y 380:
    /// left at x 0, down at 100, shoot at 500, up at 600, right at 700. Every character built here
    /// gets the same rectangles unless the caller moves them, so one touch reaches all of them.
    /// Clones of hyppyaani are set to be destroyed after 0.5 s, and the Animator holds the
    /// Direction integer that the printouts read back.
    /// </summary>
    static Peliukkeli_ohjaus_Hallintapaneeli Ukkeli(GameObject ukkeli, GameObject hyppyaani)
    {
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = ukkeli.AddComponent<Peliukkeli_ohjaus_Hallintapaneeli>();
        paneeli.nappula_oikealle.alue = new Rect(700, 380, 100, 100);
        paneeli.nappula_vasemmalle.alue = new Rect(0, 380, 100, 100);
        paneeli.nappula_ylos.alue = new Rect(600, 380, 100, 100);
        paneeli.nappula_alas.alue = new Rect(100, 380, 100, 100);
        paneeli.nappula_ampuminen.alue = new Rect(500, 380, 100, 100);
        // the jump button pushes only when pressed, not while held
        paneeli.nappula_ylos.hyvaksytyt_kosketukset.maaritetaanko = HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin.Maaritetaanko.maaritan_itse;
        paneeli.nappula_ylos.hyvaksytyt_kosketukset.Began = true;
        paneeli.hyppyaani.prefab_to_instantiate = hyppyaani;
        paneeli.hyppyaani.destroy_instantiated_gameobject = true;
        paneeli.hyppyaani.time_to_destroy_instantiated_gameobject = 0.5f;
        ukkeli.AddComponent<Animator>();
        return paneeli;
    }

    /// <summary>
    /// Counts objects by exact name; the scenes count clones under their prefab's name with
    /// "(Clone)" appended, such as Hyppyaani(Clone). The whole object list is scanned on every
    /// call.
    /// </summary>
    static int Maara(string nimi)
    {
        return Array.FindAll(Object.FindObjectsOfType<GameObject>(), go => go.name == nimi).Length;
    }

    /// <summary>
    /// Two characters with the same controls side by side: a CharacterController at z 0 and a
    /// Rigidbody at z 2. The ground spans x −20..20, and the wall (centre x 6, width 1) has its
    /// near face at x 5.5 and rises from y 0 to 4.
    /// </summary>
    static void Player()
    {
        // Inactive template for the jump sound, which both panels clone.
        GameObject hyppyaani = new GameObject("Hyppyaani");
        hyppyaani.SetActive(false);
        Laatikko("Maa", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 1));
        Laatikko("Seina", new Vector3(6, 2, 0), new Vector3(1, 4, 1));

        GameObject cc_ukkeli = new GameObject("CharacterController-ukkeli");
        cc_ukkeli.transform.position = new Vector3(0, 1, 0);
        CharacterController cc = cc_ukkeli.AddComponent<CharacterController>();
        Peliukkeli_ohjaus_Hallintapaneeli paneeli = Ukkeli(cc_ukkeli, hyppyaani);

        GameObject rb_ukkeli = new GameObject("Rigidbody-ukkeli");
        rb_ukkeli.transform.position = new Vector3(0, 0.5f, 2);
        rb_ukkeli.AddComponent<BoxCollider>();
        // no contact resolution on the stand-in, so this one moves on a plane without gravity
        rb_ukkeli.AddComponent<Rigidbody>().useGravity = false;
        // and its jump button is not touched, as it would not come down
        Ukkeli(rb_ukkeli, hyppyaani).nappula_ylos.alue = new Rect(-100, -100, 0, 0);

        Aloita();
        // Both characters use the same right rectangle, so the touches built from these two
        // rectangles drive both of them; the Rigidbody character's jump rectangle was moved away,
        // so only the CharacterController character reacts to the up touch.
        Rect oikea = paneeli.nappula_oikealle.alue, ylos = paneeli.nappula_ylos.alue;
        Console.WriteLine("touch right until 1.6 s, jump until 2.6 s, then no touch");
        Console.WriteLine("time  | CharacterController: position, collision flags, Direction | Rigidbody: position, velocity, Direction | jump sounds");
        // Frames 1–80 (to 1.6 s) touch right, frames 81–130 (to 2.6 s) touch up, and the rest
        // touch nothing. Each touch has phase Began in its first frame and Stationary after it;
        // since the jump button accepts only Began, the 50-frame hold gives a single jump push, at
        // frame 81.
        for (int ruutu = 1; ruutu <= 200; ruutu++)
        {
            if (ruutu <= 80)
                Input.touches = new[] { Kosketus(oikea, ruutu == 1 ? TouchPhase.Began : TouchPhase.Stationary) };
            else if (ruutu <= 130)
                Input.touches = new[] { Kosketus(ylos, ruutu == 81 ? TouchPhase.Began : TouchPhase.Stationary) };
            else
                Input.touches = new Touch[0];
            Ruutu();
            // Every tenth frame, 20 lines in all; the jump sound count shows clones still alive,
            // and it falls again once their 0.5 s has run out.
            if (ruutu % 10 == 0)
                Console.WriteLine("t={0,5:F2} {1} {2,-11} Direction={3} | {4} {5} Direction={6} | jump sounds {7}",
                    Time.time, cc_ukkeli.transform.position, cc.collisionFlags, cc_ukkeli.GetComponent<Animator>().GetInteger("Direction"),
                    rb_ukkeli.transform.position, rb_ukkeli.GetComponent<Rigidbody>().velocity, rb_ukkeli.GetComponent<Animator>().GetInteger("Direction"),
                    Maara("Hyppyaani(Clone)"));
        }
    }

    /// <summary>
    /// Builds one AI mode: a walking-and-jumping mover, a shooter whose timer has a 0.5 s delay,
    /// and a target determiner of the given type. Both target settings objects are filled whichever
    /// type is chosen, since the builder reads only the one that matches tyyppi. The static target
    /// list starts empty for the caller to fill.
    /// </summary>
    static ToimintaMoodi_Parametrit_Hallintapaneeliin Moodi(LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Tyyppi tyyppi)
    {
        return new ToimintaMoodi_Parametrit_Hallintapaneeliin
        {
            liikekohteiden_maarittaja = new LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin
            {
                tyyppi = tyyppi,
                asetukset_staattinen = new Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin { kohteet = new List<Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet>() },
                asetukset_Targetin_Sijainnista_Riippuva = new Targetin_Sijainnista_Riippuva_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin { target_position_parameters = new Koordinaattiasetukset_Hallintapaneeliin() }
            },
            liikuttaja = new Liikuttaja_Parametrit_Hallintapaneeliin { liikkumistapa = Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Kavelija_ja_hyppy },
            ampuja = new AseenKayttaja_Parametrit_Hallintapaneeliin { spawnerin_asetukset = new GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin { delaytime = 0.5f } }
        };
    }

    /// <summary>
    /// A guard patrols between x −5 and 5 across a low box and follows the player once it sees it.
    /// The ground spans x −30..30, and the box (centre (−2, 0.25), size 0.5) stands from y 0 to 0.5
    /// with faces at x −2.25 and −1.75.
    /// </summary>
    static void Ai()
    {
        GameObject hyppyaani = new GameObject("Hyppyaani");
        hyppyaani.SetActive(false);
        Laatikko("Maa", new Vector3(0, -0.5f, 0), new Vector3(60, 1, 1));
        Laatikko("Este", new Vector3(-2, 0.25f, 0), new Vector3(0.5f, 0.5f, 1));

        // Layer 8 is the only layer the guard's target detector searches (mask 1 << 8 = 256), so
        // the player is the only object it can pick.
        GameObject pelaaja = new GameObject("Pelaaja") { layer = 8 };
        pelaaja.transform.position = new Vector3(16, 1, 0);
        pelaaja.AddComponent<CharacterController>();
        Peliukkeli_ohjaus_Hallintapaneeli pelaajan_paneeli = Ukkeli(pelaaja, hyppyaani);
        pelaajan_paneeli.huippunopeus_x = 2;

        GameObject vartija = new GameObject("Vartija");
        vartija.transform.position = new Vector3(0, 1, 0);
        vartija.AddComponent<CharacterController>();
        Peliukkeli_ohjaus_Hallintapaneeli vartijan_paneeli = Ukkeli(vartija, hyppyaani);
        // The AI presses these buttons itself; they lie outside the screen, away from the touches.
        foreach (Button_elem_Parametrit_Hallintapaneeliin nappula in new[] { vartijan_paneeli.nappula_oikealle, vartijan_paneeli.nappula_vasemmalle, vartijan_paneeli.nappula_ylos, vartijan_paneeli.nappula_alas, vartijan_paneeli.nappula_ampuminen })
            nappula.alue = new Rect(-100, -100, 0, 0);
        vartijan_paneeli.huippunopeus_x = 3;

        // asetukset is read in the component's Start, so everything set on it here must be in
        // place before Aloita.
        Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin ai = vartija.AddComponent<Artificial_Intelligence_Hallintapaneeli>().asetukset;
        ai.lisaa_targetin_havaitsija = true;
        // Searches within 8 units, every 0.2 s while no target is held.
        ai.targetin_havaitsija = new TargetinHavaitsija_Parametrit_Hallintapaneeliin { max_distance_to_target = 8, layerMask = 1 << 8, hakuvali_kun_ei_targettia = 0.2f };
        ai.lisaa_esteen_havaitsija = true;
        // The looking ray starts 0.8 below the guard's centre: with the centre at y 1 it runs at y
        // 0.2, under the box's top at 0.5, so the box is hit.
        ai.esteen_havaitsija = new EsteenHavaitsija_Parametrit_Hallintapaneeliin { havaintokorkeus = -0.8f };
        ai.liipaisuetaisyys_kohdepositiossa = 0.5f;
        ToimintaMoodi_Parametrit_Hallintapaneeliin partio = Moodi(LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Tyyppi.Staattinen);
        partio.liikekohteiden_maarittaja.asetukset_staattinen.kohteet.Add(new Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet(new Vector2(-5, 0), null));
        partio.liikekohteiden_maarittaja.asetukset_staattinen.kohteet.Add(new Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet(new Vector2(5, 0), null));
        partio.liikekohteiden_maarittaja.asetukset_staattinen.odotusviive_kaannyttaessa = 1;
        ToimintaMoodi_Parametrit_Hallintapaneeliin seuraa = Moodi(LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Tyyppi.Targetin_sijainnista_riippuva);
        seuraa.lisaa_ampuja = true;
        // three units ahead of the player, on the side it faces
        seuraa.liikekohteiden_maarittaja.asetukset_Targetin_Sijainnista_Riippuva.target_position_parameters.maaritystapa = Koordinaattiasetukset_Hallintapaneeliin.Maaritystapa.suhteessa_transform_positionin_rightiin;
        seuraa.liikekohteiden_maarittaja.asetukset_Targetin_Sijainnista_Riippuva.target_position_parameters.koordinaattiparametri = new Vector2(3, 0);
        // Paivita picks the first entry whose flag matches the detection state, so the list order
        // is the priority. Here the flags do not overlap: follow is chosen for nakee and
        // nakee_takana, and patrol for ei_havaintoa and havainto_tehty. The printout relies on
        // follow being at index 0.
        ai.toimintamoodi_valinnat = new List<Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin.ToimintaMoodiValinnat>
        {
            new Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin.ToimintaMoodiValinnat { asetukset = seuraa, nakee = true, nakee_takana = true },
            new Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin.ToimintaMoodiValinnat { asetukset = partio, ei_havaintoa = true, havainto_tehty = true }
        };

        Aloita();
        Console.WriteLine("the guard patrols x -5..5 over a low obstacle at x -2; the player walks in from the right at 8 s");
        // tekoaly is assigned in the component's Start, so it is read only after Aloita.
        Artificial_Intelligence_Handling tekoaly = vartija.GetComponent<Artificial_Intelligence_Hallintapaneeli>().tekoaly;
        Button_elem vartijan_oikea = vartijan_paneeli.peliukkeli_ohjaus.x_suuntainen_ohjauskomponentti.ohjaus_elementti.positiivinen_ohjaus;
        Button_elem vartijan_vasen = vartijan_paneeli.peliukkeli_ohjaus.x_suuntainen_ohjauskomponentti.ohjaus_elementti.negatiivinen_ohjaus;
        // Counts frames in which the guard's shoot button reads as pressed.
        int laukaukset = 0;
        for (int ruutu = 1; ruutu <= 900; ruutu++)
        {
            // the player walks left into the guard's view from 8 s on
            Input.touches = ruutu > 400 && pelaaja.transform.position.x > 4 ? new[] { Kosketus(pelaajan_paneeli.nappula_vasemmalle.alue, TouchPhase.Stationary) } : new Touch[0];
            Ruutu();
            if (vartijan_paneeli.ampumis_nappula.painettu) laukaukset++;
            // Every 20th frame, 45 lines in all; the mode is told by its index in
            // tekoaly.toimintamoodit, where index 0 is follow.
            if (ruutu % 20 == 0)
                Console.WriteLine("t={0,5:F2} guard {1} {2,-12} mode {3} buttons {4}{5} | {6,-13} target {7} | player {8} | shots {9}",
                    Time.time, vartija.transform.position, vartija.GetComponent<CharacterController>().collisionFlags,
                    tekoaly.toimintamoodit.FindIndex(m => m.moodi == tekoaly.nykyinen_moodi) == 0 ? "follow" : "patrol",
                    vartijan_vasen.painettu ? "<" : "-", vartijan_oikea.painettu ? ">" : "-",
                    tekoaly.targetin_havaitsija.havaintotila, tekoaly.this_Modified_GameObject.target_position, pelaaja.transform.position, laukaukset);
        }
    }

    /// <summary>
    /// Prefab template: an inactive 0.6 box with the collision relay. Its collider is a trigger
    /// when laukaisin is set (meteor and cracked meteor) and solid otherwise (missile, explosion,
    /// dust).
    /// </summary>
    static GameObject Prefab(string nimi, bool laukaisin)
    {
        GameObject prefab = Laatikko(nimi, Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f));
        prefab.GetComponent<BoxCollider>().isTrigger = laukaisin;
        prefab.AddComponent<Collisions_and_Triggers_Handling_Valittaja>();
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// Settings for one prefab: moving mode, speed and an allowed area of x and y from −12 to 12,
    /// which contains the spawn rows at y ±9.
    /// </summary>
    static Target_ohjaus_Hallintapaneeli.Prefabin_asetukset Prefabin_asetukset(GameObject prefab, Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode moodi, float nopeus)
    {
        Target_ohjaus_Hallintapaneeli.Prefabin_asetukset asetukset = new Target_ohjaus_Hallintapaneeli.Prefabin_asetukset { prefab = prefab };
        asetukset.asetukset.moving_parameters.moving_mode = moodi;
        asetukset.asetukset.moving_parameters.speed = nopeus;
        asetukset.asetukset.allowed_area = new Rect(-12, -12, 24, 24);
        return asetukset;
    }

    /// <summary>
    /// Meteors, missiles, hits and a following camera. The camera carries the MainCamera tag and
    /// sits at z −10. The player object has no components; the loop moves it by hand.
    /// </summary>
    static void Targets()
    {
        GameObject kamera = new GameObject("Kamera") { tag = "MainCamera" };
        kamera.transform.position = new Vector3(0, 0, -10);
        kamera.AddComponent<Camera>();
        GameObject pelaaja = new GameObject("Pelaaja");

        GameObject meteori = Prefab("Meteori", true), haljennut = Prefab("Haljennut_meteori", true), ohjus = Prefab("Ohjus", false);
        GameObject rajahdys = Prefab("Rajahdys", false), poly = Prefab("Poly", false);

        Target_ohjaus_Hallintapaneeli paneeli = new GameObject("Target_ohjaus").AddComponent<Target_ohjaus_Hallintapaneeli>();
        // meteors fall from the top to random points at the bottom, spinning, and turn to dust there
        var meteorit = Prefabin_asetukset(meteori, Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.MoveToSelectedPosition_and_ThenDestroying, 3);
        meteorit.asetukset.moving_parameters.turn_speed = 360;
        meteorit.asetukset.moving_parameters.liipaisu_etaisyys_kohdepositionista_vain_MoveToSelectedPosition_and_ThenDestroying = 0.5f;
        meteorit.asetukset.moving_parameters.add_rotation = Target_ohjaus.Kylla_Ei.kylla;
        meteorit.asetukset.moving_parameters.rotation_parameters.eulerAngles = new Vector3(0, 0, 90);
        meteorit.asetukset.handling_instantiate_in_destroying.prefab_to_instantiate = poly;
        meteorit.asetukset.handling_instantiate_in_destroying.destroy_instantiated_gameobject = true;
        meteorit.asetukset.handling_instantiate_in_destroying.time_to_destroy_instantiated_gameobject = 0.3f;
        meteorit.asetukset.luo_prefabille_spawneri = true;
        // Meteors start in a 16 × 1 band centred at (0, 9), that is x −8..8 and y 8.5..9.5, and
        // aim at the same kind of band around y −9. The timer runs every 0.5 s with up to two at a
        // time, and each meteor gets a speed drawn between 3 and 5.
        GameObject_Spawner_Parametrit_Hallintapaneeliin spawneri = meteorit.asetukset.spawnerin_asetukset;
        spawneri.randoming_initial_point.center = new Vector2(0, 9);
        spawneri.randoming_initial_point.size = new Vector2(16, 1);
        spawneri.randoming_target_point.center = new Vector2(0, -9);
        spawneri.randoming_target_point.size = new Vector2(16, 1);
        spawneri.timer.delaytime = 0.5f;
        spawneri.timer.max_nmb_of_gameobjects_to_spawn_at_time = 2;
        spawneri.set_random_speed = true;
        spawneri.random_speed_min = 3;
        spawneri.random_speed_max = 5;
        // missiles rise from a circle at the bottom toward the closest meteor, facing their way
        var ohjukset = Prefabin_asetukset(ohjus, Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.MoveTowardClosestTarget, 6);
        ohjukset.asetukset.targetPrefabs.Add(meteori);
        ohjukset.asetukset.moving_parameters.turn_speed = 180;
        ohjukset.asetukset.moving_parameters.add_rotation = Target_ohjaus.Kylla_Ei.kylla;
        ohjukset.asetukset.moving_parameters.rotation_parameters.aseta_ennen_kiertoa_kulkusuuntaan = true;
        ohjukset.asetukset.luo_prefabille_spawneri = true;
        ohjukset.asetukset.spawnerin_asetukset.randoming_initial_point.shape = Ohjaus_2D.Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin.Shape.circle;
        ohjukset.asetukset.spawnerin_asetukset.randoming_initial_point.center = new Vector2(0, -9);
        ohjukset.asetukset.spawnerin_asetukset.randoming_initial_point.radius = 1;
        ohjukset.asetukset.spawnerin_asetukset.randoming_target_point.center = new Vector2(0, 9);
        ohjukset.asetukset.spawnerin_asetukset.timer.delaytime = 0.7f;
        paneeli.prefabit.AddRange(new[] { meteorit, ohjukset });

        // a missile that hits a meteor explodes there; the second hit on a meteor cracks it
        Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin osuma = new Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin();
        osuma.joukko1.prefab_list.Add(meteori);
        osuma.joukko2.prefab_list.Add(ohjus);
        osuma.col_events.Add(Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnTriggerEnter);
        osuma.destroy_other_gameobject = true;
        osuma.instantiate_new_prefab = Target_ohjaus.Kylla_Ei.kylla;
        osuma.prefab_to_instantiate.prefab_to_instantiate = rajahdys;
        osuma.prefab_to_instantiate.destroy_instantiated_gameobject = true;
        osuma.prefab_to_instantiate.time_to_destroy_instantiated_gameobject = 0.2f;
        osuma.instantiate_kohdistus = Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Kohdistus.toinen;
        osuma.suorita_lisatoiminto = true;
        paneeli.tormaykset.Add(osuma);
        // At a count of 2 the meteor is swapped for the cracked prefab; counts are kept per
        // instance, as the printout's counter list shows.
        paneeli.vaihda_prefab_asetukset.vaihtolista.Add(new Target_ohjaus_Level_hallintaan.Vaihda_prefab_Parametrit_Hallintapaneeliin.Prefabin_vaihto_laskurin_arvolla { laskurin_arvo = 2, the_prefab = haljennut });

        // the camera follows the player, who runs right for two seconds
        paneeli.kameran_asetukset.target = pelaaja.transform;
        // The player ends at x 10, past the boundary rectangle's right edge at x 5.
        paneeli.kameran_asetukset.boundries = new Rect(-5, -5, 10, 10);

        Aloita();
        Console.WriteLine("meteors fall, missiles chase the closest one; a hit explodes the missile, a second hit on a meteor cracks it;");
        Console.WriteLine("the camera follows the player, who runs right for two seconds");
        for (int ruutu = 1; ruutu <= 450; ruutu++)
        {
            // Moved directly, 0.1 per frame for frames 1–100, so from x 0 to x 10 by 2 s.
            if (ruutu <= 100) pelaaja.transform.position += new Vector3(0.1f, 0, 0);
            Ruutu();
            if (ruutu % 25 == 0)
            {
                // Every 25th frame (0.5 s), 18 lines in all; the counter list holds one value per
                // instance tracked by the first swap entry.
                Console.WriteLine("t={0,5:F2} meteors {1} cracked {2} missiles {3} explosions {4} dust {5} | hits counted {6} | camera {7} size {8:F2}",
                    Time.time, Maara("Meteori(Clone)"), Maara("Haljennut_meteori(Clone)"), Maara("Ohjus(Clone)"), Maara("Rajahdys(Clone)"), Maara("Poly(Clone)"),
                    string.Join(",", paneeli.vaihda_prefabit[0].instanssi_kohtainen_laskurihallitsija.instanssikohtaiset_laskurit.ConvertAll(l => l.laskuri.arvo)),
                    kamera.transform.position, kamera.GetComponent<Camera>().orthographicSize);
                // Missiles are listed only on every 100th frame (2, 4, 6 and 8 s); transform.right
                // shows the way each one faces.
                foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
                    if (go.name == "Ohjus(Clone)" && ruutu % 100 == 0)
                        Console.WriteLine("        missile at {0} facing {1}", go.transform.position, go.transform.right);
            }
        }
    }

    static void Main(string[] args)
    {
        // A fixed seed, so the random spawn points and speeds come out the same on every run.
        Random.InitState(1);
        // With no argument the scene is the empty string, which matches no scene, so the usage
        // line is printed.
        string scene = args.Length > 0 ? args[0] : "";
        if (scene == "player") Player();
        else if (scene == "ai") Ai();
        else if (scene == "targets") Targets();
        else Console.WriteLine("usage: dotnet run --project example -- player|ai|targets");
    }
}
