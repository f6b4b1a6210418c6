/*
 * Tests the Target_ohjaus movement system. Prefabs registered and built into Prefab_and_instances
 * have their instances moved frame by frame toward positions, along directions or toward target
 * objects. The tests also cover spawner timing, objects made on destroy, allowed-area culling and
 * the smooth camera. Most tests drive Liikuta, which only advances Time.time and calls
 * Liikuta_Instansseja, so no physics or callbacks run. The panel test uses Isanta.Ruudut for the
 * full frame cycle.
 */
using System.Collections.Generic;
using UnityEngine;
using Target_ohjaus;
using Xunit;
using MovingMode = Target_ohjaus.Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode;

public class TargetTests
{
    /// <summary>
    /// Registrations live in the static Instance lists, so each test starts from a cleared scene.
    /// </summary>
    public TargetTests() { Isanta.UusiScene(); }

    static void Lahella(Vector3 odotettu, Vector3 todellinen)
    {
        // Passes when the two points are within 0.001 of each other.
        Assert.True(Vector3.Distance(odotettu, todellinen) < 1e-3f, "expected " + odotettu + ", was " + todellinen);
    }

    static Prefab_and_instances_Parametrit_Hallintapaneeliin Asetukset(MovingMode moodi, float nopeus)
    {
        Prefab_and_instances_Parametrit_Hallintapaneeliin asetukset = new Prefab_and_instances_Parametrit_Hallintapaneeliin();
        asetukset.moving_parameters.moving_mode = moodi;
        asetukset.moving_parameters.speed = nopeus;
        // 3600 degrees a second is 72 per frame, so headings settle within a few frames unless a
        // test sets its own turn speed.
        asetukset.moving_parameters.turn_speed = 3600;
        return asetukset;
    }

    static Prefab_and_instances Rakenna(string nimi, Prefab_and_instances_Parametrit_Hallintapaneeliin asetukset)
    {
        GameObject prefab = Isanta.Prefab(nimi);
        Prefab_and_instances_Hallintapaneelista_Rakentaja rakentaja = new Prefab_and_instances_Hallintapaneelista_Rakentaja();
        rakentaja.Rekisteroi_Prefab(prefab);
        // Rakenna gets the same prefab that was just registered.
        return rakentaja.Rakenna(asetukset, prefab);
    }

    static void Liikuta(int ruudut, params Prefab_and_instances[] prefabit)
    {
        for (int i = 0; i < ruudut; i++)
        {
            Time.time += Isanta.dt;
            foreach (Prefab_and_instances prefab in prefabit) prefab.Liikuta_Instansseja();
        }
    }

    [Fact]
    public void Panel_SpawnerMakesInstancesAfterItsDelay_ThatGoToTheirTargetPoint()
    {
        GameObject prefab = Isanta.Prefab("Laiva");
        // With the camera off the panel needs no main camera.
        Target_ohjaus_Hallintapaneeli paneeli = new GameObject("Paneeli").AddComponent<Target_ohjaus_Hallintapaneeli>();
        paneeli.kameran_asetukset.kamera_kaytossa = false;
        Target_ohjaus_Hallintapaneeli.Prefabin_asetukset laiva = new Target_ohjaus_Hallintapaneeli.Prefabin_asetukset { prefab = prefab, asetukset = Asetukset(MovingMode.MoveToSelectedPosition, 5) };
        laiva.asetukset.luo_prefabille_spawneri = true;
        // Two ships per tick after a 0.5 s delay, aimed at the point around (3, 4).
        laiva.asetukset.spawnerin_asetukset.randoming_target_point.center = new Vector2(3, 4);
        laiva.asetukset.spawnerin_asetukset.timer.delaytime = 0.5f;
        laiva.asetukset.spawnerin_asetukset.timer.min_nmb_of_gameobjects_to_spawn_at_time = 2;
        laiva.asetukset.spawnerin_asetukset.timer.max_nmb_of_gameobjects_to_spawn_at_time = 2;
        paneeli.prefabit.Add(laiva);

        Isanta.Aloita();
        // 24 frames is 0.48 s, before the delay ends. By 30 frames two ships exist.
        Isanta.Ruudut(24);
        Assert.Equal(0, Isanta.Maara("Laiva(Clone)"));
        Isanta.Ruudut(6);
        List<Prefab_and_instances.Modified_GameObject> laivat = Instance.Get_Prefab_with_Name("Laiva").instances;
        Assert.Equal(2, laivat.Count);
        Vector2 paikka = laivat[0].gameobject.transform.position;
        Assert.InRange(paikka.magnitude, 0.05f, 4.9f);
        // x * 4 - y * 3 = 0 puts the ship on the line from the origin to (3, 4). A magnitude
        // between 0.05 and 4.9 means it is partway along that line.
        Assert.Equal(0, paikka.x * 4 - paikka.y * 3, 3);
        // The 5 units at speed 5 take one second, and 50 more frames is one second, so both ships
        // have arrived.
        Isanta.Ruudut(50);
        Lahella(new Vector3(3, 4, 0), laivat[0].gameobject.transform.position);
        Lahella(new Vector3(3, 4, 0), laivat[1].gameobject.transform.position);
    }

    [Fact]
    public void MovingModes_PositionStops_DirectionGoesOn_OnlyRotationSpinsInPlace_SetRotationFacesTheWay()
    {
        Prefab_and_instances paikkaan = Rakenna("Paikkaan", Asetukset(MovingMode.MoveToSelectedPosition, 5));
        Prefab_and_instances suuntaan = Rakenna("Suuntaan", Asetukset(MovingMode.MoveToSelectedDirection, 5));
        Prefab_and_instances_Parametrit_Hallintapaneeliin kiertaja = Asetukset(MovingMode.only_rotation, 5);
        kiertaja.moving_parameters.add_rotation = Kylla_Ei.kylla;
        kiertaja.moving_parameters.rotation_parameters.eulerAngles = new Vector3(0, 0, 90);
        Prefab_and_instances paikallaan = Rakenna("Paikallaan", kiertaja);
        Prefab_and_instances_Parametrit_Hallintapaneeliin kaantyja = Asetukset(MovingMode.MoveToSelectedDirection, 5);
        kaantyja.moving_parameters.add_rotation = Kylla_Ei.kylla;
        kaantyja.moving_parameters.rotation_parameters.aseta_ennen_kiertoa_kulkusuuntaan = true;
        kaantyja.moving_parameters.rotation_parameters.eulerAngles = new Vector3(0, 0, -90);
        Prefab_and_instances kulkusuuntaan = Rakenna("Kulkusuuntaan", kaantyja);
        foreach (Prefab_and_instances prefab in new[] { paikkaan, suuntaan, paikallaan })
            prefab.Instantiate_GameObject(Vector2.zero, new Vector2(1, 0));
        kulkusuuntaan.Instantiate_GameObject(Vector2.zero, new Vector2(0, 1));

        // 20 frames at speed 5 give 2 units of travel.
        Liikuta(20, paikkaan, suuntaan, paikallaan, kulkusuuntaan);

        // Position mode stops at (1, 0) after 1 unit, while direction mode goes on to (2, 0).
        Lahella(new Vector3(1, 0, 0), paikkaan.instances[0].gameobject.transform.position);
        Lahella(new Vector3(2, 0, 0), suuntaan.instances[0].gameobject.transform.position);
        Lahella(Vector3.zero, paikallaan.instances[0].gameobject.transform.position);
        // 0.4 s of a 90-degree rotation setting gives 36 degrees, with no movement.
        Assert.Equal(36, paikallaan.instances[0].gameobject.transform.rotation.eulerAngles.z, 2);
        Lahella(new Vector3(0, 2, 0), kulkusuuntaan.instances[0].gameobject.transform.position);
        // faces up, then turned by -90 degrees
        Lahella(Vector3.right, kulkusuuntaan.instances[0].gameobject.transform.right);
    }

    [Fact]
    public void ThenDestroying_DestroysWithinTriggerDistance_AndInstantiatesInDestroying()
    {
        Prefab_and_instances_Parametrit_Hallintapaneeliin asetukset = Asetukset(MovingMode.MoveToSelectedPosition_and_ThenDestroying, 5);
        asetukset.moving_parameters.liipaisu_etaisyys_kohdepositionista_vain_MoveToSelectedPosition_and_ThenDestroying = 0.55f;
        asetukset.handling_instantiate_in_destroying.prefab_to_instantiate = Isanta.Prefab("Savu");
        Prefab_and_instances ammus = Rakenna("Ammus", asetukset);
        // Aiming at (2, 0) at speed 5 moves the shot 0.1 per frame.
        GameObject instanssi = ammus.Instantiate_GameObject(Vector2.zero, new Vector2(2, 0)).gameobject;

        // After 14 frames it is at x 1.4, 0.6 from the target and still outside 0.55. Frame 15
        // brings it to 1.5, 0.5 away, so it is destroyed and smoke appears there.
        Liikuta(14, ammus);
        Assert.Single(ammus.instances);
        Liikuta(1, ammus);
        // Unity's equality reports a destroyed object as null.
        Assert.True(instanssi == null);
        Assert.Empty(ammus.instances);
        GameObject savu = System.Array.Find(Object.FindObjectsOfType<GameObject>(), go => go.name == "Savu(Clone)");
        Lahella(new Vector3(1.5f, 0, 0), savu.transform.position);
    }

    [Fact]
    public void SelectedTargetIsKept_ClosestTargetIsChosenAnew_HeadingTurnsAtMostTurnSpeed()
    {
        // Speed 0 with only rotation keeps the targets still, one at (0, 10) and one at (0, -20).
        Prefab_and_instances kohde = Rakenna("Kohde", Asetukset(MovingMode.only_rotation, 0));
        kohde.thePrefab.tag = "Kohde";
        GameObject ylhaalla = kohde.Instantiate_GameObject(new Vector2(0, 10), Vector2.zero).gameobject;
        GameObject alhaalla = kohde.Instantiate_GameObject(new Vector2(0, -20), Vector2.zero).gameobject;
        Prefab_and_instances_Parametrit_Hallintapaneeliin valittuun = Asetukset(MovingMode.MoveTowardSelectedTarget, 1);
        valittuun.targetPrefabs.Add(kohde.thePrefab);
        valittuun.moving_parameters.turn_speed = 90;
        Prefab_and_instances_Parametrit_Hallintapaneeliin lahimpaan = Asetukset(MovingMode.MoveTowardClosestTarget, 1);
        lahimpaan.targetPrefabs_with_Tags.Add("Kohde");
        Prefab_and_instances valittu = Rakenna("Valittuun", valittuun), lahin = Rakenna("Lahimpaan", lahimpaan);
        Prefab_and_instances.Modified_GameObject v = valittu.Instantiate_GameObject(Vector2.zero, new Vector2(1, 0));
        // The closest-target chaser at (0, 0.5) is 9.5 from the upper target and 20.5 from the
        // lower one.
        Prefab_and_instances.Modified_GameObject l = lahin.Instantiate_GameObject(new Vector2(0, 0.5f), new Vector2(0, 1));

        // The selected-target mover starts heading along (1, 0), 90 degrees away from the upper
        // target, so it can only turn its per-frame limit.
        Liikuta(1, valittu, lahin);
        Assert.Equal(ylhaalla, v.target_gameobject);
        Assert.Equal(ylhaalla, l.target_gameobject);
        // 90 degrees a second: 1.8 degrees in one frame
        Assert.Equal(1.8f, Mathf.Atan2(v.suunta.y, v.suunta.x) * Mathf.Rad2Deg, 3);

        // At (0, -1) the lower target is 1.5 from the chaser, closer than 9.5. Closest mode
        // switches to it, while selected mode keeps its first target.
        alhaalla.transform.position = new Vector3(0, -1, 0);
        Liikuta(1, valittu, lahin);
        Assert.Equal(ylhaalla, v.target_gameobject);
        Assert.Equal(alhaalla, l.target_gameobject);
    }

    [Fact]
    public void SpawnerTimer_GivesNothingBeforeItsDelay_ThenCountsWithinMinAndMax()
    {
        GameObject_Spawner.Spawner_Timer ajastin = new GameObject_SpawnerTimer_Hallintapaneelista_Rakentaja().Rakenna(
            new GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin { delaytime = 1, min_nmb_of_gameobjects_to_spawn_at_time = 2, max_nmb_of_gameobjects_to_spawn_at_time = 4 });
        // 0.9 s is before the 1-second delay.
        Time.time = 0.9f;
        Assert.Equal(0, ajastin.Anna_Maara());
        HashSet<int> maarat = new HashSet<int>();
        for (int i = 1; i <= 60; i++)
        {
            Time.time = i;
            maarat.Add(ajastin.Anna_Maara());
            // A second call at the same time gives 0, so each period pays out once. With the fixed
            // seed, 60 periods produce all of 2, 3 and 4.
            Assert.Equal(0, ajastin.Anna_Maara());
        }
        Assert.Equal(new HashSet<int> { 2, 3, 4 }, maarat);
    }

    [Fact]
    public void ForDestroyingInstantiated_PlacesByEachCoordinateAndRotationMode_AndDestroysAfterItsTime()
    {
        Transform paikka = new GameObject("Paikka").transform;
        paikka.position = new Vector3(1, 2, 0);
        paikka.rotation = Quaternion.Euler(0, 0, 90);
        ForDestroyingInstantiated_Parametrit_Hallintapaneeliin asetukset = new ForDestroyingInstantiated_Parametrit_Hallintapaneeliin { prefab_to_instantiate = Isanta.Prefab("Kipina"), destroy_instantiated_gameobject = true, time_to_destroy_instantiated_gameobject = 0.5f };
        asetukset.instantiate_koordinaatin_maaritys.koordinaattiparametri = new Vector2(3, 4);
        asetukset.instantiate_rotation_maaritys.kiertoparametri = new Vector3(0, 0, 30);
        ForDestroyingInstantiated_Hallintapaneelista_Rakentaja rakentaja = new ForDestroyingInstantiated_Hallintapaneelista_Rakentaja();

        // With free coordinates off, both parameters are ignored and the object takes the place's
        // position (1, 2) and its 90 degrees.
        GameObject oletus = rakentaja.Rakenna(asetukset).Instantiate(paikka);
        Lahella(paikka.position, oletus.transform.position);
        Assert.Equal(90, oletus.transform.rotation.eulerAngles.z, 3);

        asetukset.koordinaattien_maaritys_vapaasti = true;
        // With place (1, 2) at 90 degrees and parameters (3, 4) and 30, the expected results are
        // as follows. Coordinate mode 0 gives the parameter, 1 the sum, 2 the place, and 3 the
        // place's x with the summed y. Rotation mode 0 gives 0, 1 gives 30, and 2 gives 120, which
        // is 90 plus 30.
        Vector2[] paikat = { new Vector2(3, 4), new Vector2(4, 6), new Vector2(1, 2), new Vector2(1, 6) };
        float[] kulmat = { 0, 30, 120 };
        for (int i = 0; i < 4; i++)
        {
            asetukset.instantiate_koordinaatin_maaritys.maaritystapa = (Koordinaattiasetukset_Hallintapaneeliin.Maaritystapa)i;
            // Rotation modes cycle with i % 3, so coordinate mode 3 is paired with rotation mode
            // 0.
            asetukset.instantiate_rotation_maaritys.maaritystapa = (Rotationasetukset_Hallintapaneeliin.Maaritystapa)(i % 3);
            GameObject kipina = rakentaja.Rakenna(asetukset).Instantiate(paikka);
            Lahella(paikat[i], kipina.transform.position);
            Assert.Equal(kulmat[i % 3], kipina.transform.rotation.eulerAngles.z, 3);
        }

        // All five sparks were made at Time.time 0. With a 0.5 s lifetime they still exist at 0.4
        // and are gone at 0.5.
        Time.time = 0.4f;
        Assert.Equal(5, Isanta.Maara("Kipina(Clone)"));
        Time.time = 0.5f;
        Assert.Equal(0, Isanta.Maara("Kipina(Clone)"));
    }

    [Fact]
    public void AllowedArea_DestroysInstancesOutsideIt_ButNotThoseOfAPrefabNeverCompleted()
    {
        Prefab_and_instances_Parametrit_Hallintapaneeliin asetukset = Asetukset(MovingMode.MoveToSelectedDirection, 5);
        // The allowed area is x 0 to 10 and y 0 to 10.
        asetukset.allowed_area = new Rect(0, 0, 10, 10);
        Prefab_and_instances alueella = Rakenna("Alueella", asetukset);
        // Heading right at 0.1 per frame, lahtija is at x 9.9 after 9 frames and 10.1 after 11,
        // outside the area. Jaaja only reaches 2.1.
        Prefab_and_instances.Modified_GameObject lahtija = alueella.Instantiate_GameObject(new Vector2(9, 5), new Vector2(10, 5));
        Prefab_and_instances.Modified_GameObject jaaja = alueella.Instantiate_GameObject(new Vector2(1, 5), new Vector2(2, 5));
        // Only registered, never built with settings, so its instance at (-50, 0) is neither
        // culled nor moved.
        Prefab_and_instances rekisteroity = new Prefab_and_instances_Hallintapaneelista_Rakentaja().Rekisteroi_Prefab(Isanta.Prefab("Rekisteroity"));
        Prefab_and_instances.Modified_GameObject ulkona = rekisteroity.Instantiate_GameObject(new Vector2(-50, 0), Vector2.zero);

        Liikuta(9, alueella, rekisteroity);
        Assert.False(lahtija.IsDestroyed());
        Liikuta(2, alueella, rekisteroity);
        Assert.True(lahtija.IsDestroyed());
        Assert.Equal(new[] { jaaja }, alueella.instances);
        Assert.False(ulkona.IsDestroyed());
        Lahella(new Vector3(-50, 0, 0), ulkona.gameobject.transform.position);
    }

    [Fact]
    public void SmoothCamera_FollowsByItsLagInsideItsBounds_AndZoomsOutOnlyWhileTheTargetIsFast()
    {
        GameObject kamera = new GameObject("Kamera") { tag = "MainCamera" };
        kamera.transform.position = new Vector3(0, 0, -10);
        Camera camera = kamera.AddComponent<Camera>();
        Transform kohde = new GameObject("Kohde").transform;
        // Bounds run from -5 to 5, the lag moves the camera halfway each update, and the zoom can
        // grow to at most 2.
        SmoothCamera smooth_camera = new SmoothCamera_Hallintapaneelista_Rakentaja().Rakenna(new SmoothCamera_Asetukset_Hallintapaneeliin { target = kohde, boundries = new Rect(-5, -5, 10, 10), movementLagFactor = 0.5f, maximumZoom = 2 });

        // Halfway from 0 toward 20 is 10, clamped to 5, and halfway to 3 is 1.5. The size widens
        // to 7.5 while the target has just jumped far.
        kohde.position = new Vector3(20, 3, 0);
        smooth_camera.Paivita();
        Lahella(new Vector3(5, 1.5f, -10), kamera.transform.position);
        Assert.Equal(7.5f, camera.orthographicSize, 3);

        // With the target still, 20 updates bring y to 3, x stays clamped at 5, and the size
        // returns to 5.
        for (int i = 0; i < 20; i++) smooth_camera.Paivita();
        Lahella(new Vector3(5, 3, -10), kamera.transform.position);
        Assert.Equal(5, camera.orthographicSize, 3);
    }
}
