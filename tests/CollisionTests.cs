/*
 * Checks the collision panel. Meteors (group 1, by prefab) and missiles (group 2, by tag) are
 * trigger boxes, so an overlap that begins in a step gives OnTriggerEnter. The panel entry osuma
 * answers that by destroying the missile, putting a blast where it was and counting the hit on the
 * meteor. At a count of 2, the meteor's prefab is swapped for the cracked one. Each test may
 * change osuma or the prefab list before Isanta.Aloita, then makes instances through Tee and steps
 * the scene.
 */
using UnityEngine;
using Target_ohjaus;
using Target_ohjaus_Level_hallintaan;
using Xunit;
using Col_event = Target_ohjaus.Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event;

public class CollisionTests
{
    GameObject meteori, haljennut, ohjus;
    Target_ohjaus_Hallintapaneeli paneeli;
    Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin osuma = new Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin();

    static GameObject Prefab(string nimi)
    {
        GameObject prefab = Isanta.Prefab(nimi);
        // As triggers, overlaps send OnTrigger messages rather than OnCollision ones, which is why
        // an entry listing only OnCollisionEnter never fires.
        prefab.GetComponent<BoxCollider>().isTrigger = true;
        prefab.AddComponent<Collisions_and_Triggers_Handling_Valittaja>();
        return prefab;
    }

    // Meteors are group 1, missiles group 2: a hit destroys the missile, makes a blast where it was
    // and counts the hit on that meteor; the meteor cracks at its second hit.
    public CollisionTests()
    {
        Isanta.UusiScene();
        meteori = Prefab("Meteori");
        haljennut = Prefab("Haljennut");
        ohjus = Prefab("Ohjus");
        paneeli = new GameObject("Paneeli").AddComponent<Target_ohjaus_Hallintapaneeli>();
        paneeli.kameran_asetukset.kamera_kaytossa = false;
        paneeli.prefabit.Add(new Target_ohjaus_Hallintapaneeli.Prefabin_asetukset { prefab = meteori });
        paneeli.prefabit.Add(new Target_ohjaus_Hallintapaneeli.Prefabin_asetukset { prefab = ohjus });
        // Prefab index 1 is the missile, so each destroyed missile also leaves one Savu.
        paneeli.prefabit[1].asetukset.handling_instantiate_in_destroying.prefab_to_instantiate = Isanta.Prefab("Savu");
        osuma.joukko1.prefab_list.Add(meteori);
        osuma.joukko2.prefab_tags.Add("Ohjus");
        ohjus.tag = "Ohjus";
        osuma.col_events.Add(Col_event.OnTriggerEnter);
        osuma.destroy_other_gameobject = true;
        osuma.instantiate_new_prefab = Target_ohjaus.Kylla_Ei.kylla;
        osuma.prefab_to_instantiate.prefab_to_instantiate = Isanta.Prefab("Rajahdys");
        // toinen aims the blast at the other object, the missile, so it appears at the missile's x
        // 0.3 rather than the meteor's 0.
        osuma.instantiate_kohdistus = Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Kohdistus.toinen;
        osuma.suorita_lisatoiminto = true;
        paneeli.tormaykset.Add(osuma);
        paneeli.vaihda_prefab_asetukset.vaihtolista.Add(new Vaihda_prefab_Parametrit_Hallintapaneeliin.Prefabin_vaihto_laskurin_arvolla { laskurin_arvo = 2, the_prefab = haljennut });
    }

    /// <summary>
    /// This returns the instance's Modified_GameObject, whose gameobject is replaced when the
    /// prefab is swapped, so tests keep the wrapper and read gameobject afresh.
    /// </summary>
    static Prefab_and_instances.Modified_GameObject Tee(GameObject prefab, float x)
    {
        return Instance.Get_Prefab_with_Name(prefab.name).Instantiate_GameObject(new Vector2(x, 0), Vector2.zero);
    }

    [Fact]
    public void Panel_OverlappingGroups_DestroyTheRightOne_InstantiateAtIt_AndRunTheAction()
    {
        Isanta.Aloita();
        // With boxes 1 wide, the missile 0.3 from the meteor overlaps it and the one at 5 does
        // not.
        Prefab_and_instances.Modified_GameObject kivi = Tee(meteori, 0), osuva = Tee(ohjus, 0.3f), ohi = Tee(ohjus, 5);

        Isanta.Ruudut(1);

        Assert.False(kivi.IsDestroyed());
        Assert.True(osuva.IsDestroyed());
        Assert.False(ohi.IsDestroyed());
        Assert.Equal(new Vector3(0.3f, 0, 0), System.Array.Find(Object.FindObjectsOfType<GameObject>(), go => go.name == "Rajahdys(Clone)").transform.position);
        Assert.Equal(1, Isanta.Maara("Savu(Clone)"));
        Assert.Equal(1, paneeli.vaihda_prefabit[0].toiminnon_kohde.arvo);
        // The hit missile is gone and only Enter is listed, so a second step adds no blast.
        Isanta.Ruudut(1);
        Assert.Equal(1, Isanta.Maara("Rajahdys(Clone)"));
    }

    [Fact]
    public void AnEventKindNotListed_DoesNothing()
    {
        osuma.col_events[0] = Col_event.OnCollisionEnter;
        Isanta.Aloita();
        Prefab_and_instances.Modified_GameObject osuva = Tee(ohjus, 0.3f);
        Tee(meteori, 0);

        Isanta.Ruudut(1);

        Assert.False(osuva.IsDestroyed());
        Assert.Equal(0, Isanta.Maara("Rajahdys(Clone)"));
        // No hit was counted, so no per-instance counter was made.
        Assert.Empty(paneeli.vaihda_prefabit[0].instanssi_kohtainen_laskurihallitsija.instanssikohtaiset_laskurit);
    }

    [Fact]
    public void EachInstanceCountsItsOwnHits_SwapsPrefabAtTheListedValue_AndNollaaPutsTheOriginalBack()
    {
        // a second prefab in group 1, and a cracked meteor that is gone before Nollaa
        GameObject kivi = Prefab("Kivi");
        paneeli.prefabit.Add(new Target_ohjaus_Hallintapaneeli.Prefabin_asetukset { prefab = kivi });
        osuma.joukko1.prefab_list.Add(kivi);
        Isanta.Aloita();
        Prefab_and_instances.Modified_GameObject k = Tee(kivi, -10), c = Tee(meteori, 20), a = Tee(meteori, 0), b = Tee(meteori, 10);
        // Each missile is made at a meteor's x and stepped once, so it hits that meteor alone: k
        // twice, c twice, a once, b once, then a again.
        foreach (float x in new[] { -10f, -10f, 20f, 20f, 0f, 10f, 0f })
        {
            Tee(ohjus, x);
            Isanta.Ruudut(1);
        }

        Vaihda_prefab vaihda_prefab = paneeli.vaihda_prefabit[0];
        InstanssikohtainenLaskuriHallitsija laskurit = vaihda_prefab.instanssi_kohtainen_laskurihallitsija;
        // Counters are listed in first-hit order (k, c, a, b), giving 2, 2, 2, 1.
        Assert.Equal(new[] { 2, 2, 2, 1 }, laskurit.instanssikohtaiset_laskurit.ConvertAll(l => l.laskuri.arvo));
        Assert.Equal("Haljennut(Clone)", a.gameobject.name);
        // The swap keeps the instance where it stood.
        Assert.Equal(Vector3.zero, a.gameobject.transform.position);
        Assert.Equal("Haljennut(Clone)", k.gameobject.name);
        Assert.Equal("Meteori(Clone)", b.gameobject.name);
        // c, cracked at its second hit, is destroyed through the Meteori prefab before the reset.
        Instance.Get_Prefab_with_Name("Meteori").Destroy_Instance(c);

        vaihda_prefab.Nollaa();
        Assert.Equal("Meteori(Clone)", a.gameobject.name);
        Assert.Equal("Kivi(Clone)", k.gameobject.name);
        // Two Meteori are left, a restored and b, which never cracked; c stays gone.
        Assert.Equal(2, Isanta.Maara("Meteori(Clone)"));
        Assert.Equal(0, Isanta.Maara("Haljennut(Clone)"));
        Assert.Equal(new[] { 0, 0, 0, 0 }, laskurit.instanssikohtaiset_laskurit.ConvertAll(l => l.laskuri.arvo));
        Assert.Equal(0, laskurit.edustaja.arvo);

        // a second reset leaves the restored objects as they are
        GameObject palautettu = a.gameobject;
        vaihda_prefab.Nollaa();
        Assert.Same(palautettu, a.gameobject);
    }
}
