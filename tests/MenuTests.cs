/*
 * Tests the builders that turn inspector parameter objects into runtime values: arrays of
 * GUILayout options and arrays of accepted touch phases. The assembly attribute stops xUnit from
 * running tests in parallel, because all test classes share static scene, Time and Input state.
 */
using System.Collections.Generic;
using UnityEngine;
using Menu;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    static GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin Valinta(GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option option, bool tila, float lukuarvo)
    {
        return new GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin { option = option, tila = tila, lukuarvo = lukuarvo };
    }

    [Fact]
    public void GUILayoutOptions_AreBuiltInListOrder_BoolOptionsReadTila_SizeOptionsReadLukuarvo()
    {
        var o = GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.ExpandHeight;
        List<GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin> valinnat = new List<GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin>();
        // Offsets from ExpandHeight (enum value 0) add all eight options in scrambled order. Each
        // gets the value 10 plus its enum number, so Height, at offset 2, carries 12 and Width, at
        // offset 7, carries 17.
        foreach (var option in new[] { o + 2, o, o + 7, o + 1, o + 3, o + 4, o + 5, o + 6 })
            valinnat.Add(Valinta(option, true, 10 + (int)option));

        GUILayoutOption[] options = new GUILayout_Options_Hallintapaneelista_Rakentaja().Rakenna(valinnat).Get_Array();

        // The output keeps list order. Bool options take tila (true), and size options take
        // lukuarvo (12, 17, 13 and so on).
        Assert.Equal(new[] { "Height", "ExpandHeight", "Width", "ExpandWidth", "MaxHeight", "MaxWidth", "MinHeight", "MinWidth" }, System.Array.ConvertAll(options, x => x.type));
        Assert.Equal(new object[] { 12f, true, 17f, true, 13f, 14f, 15f, 16f }, System.Array.ConvertAll(options, x => x.value));
    }

    [Fact]
    public void GUILayoutOptions_ListThatAddsNothing_GivesNull()
    {
        var rakentaja = new GUILayout_Options_Hallintapaneelista_Rakentaja();
        Assert.Null(rakentaja.Rakenna(new List<GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin>()));
        // An unknown option 99 adds nothing, and an empty result comes back as null rather than an
        // empty array.
        Assert.Null(rakentaja.Rakenna(new List<GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin> { Valinta((GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option)99, true, 1) }));
    }

    [Fact]
    public void AcceptedTouches_DefaultsGiveNull_OwnSettingGivesCheckedPhasesInFixedOrder()
    {
        var rakentaja = new HyvaksyttyjenKosketuksienMaarittaminen_Hallintapaneelista_Rakentaja();
        var oletus = new HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin { Began = true, Ended = true };
        // Without maaritan_itse the checked phases are ignored and null is returned.
        Assert.Null(rakentaja.Rakenna(oletus));

        var oma = new HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin { maaritetaanko = HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin.Maaritetaanko.maaritan_itse, Ended = true, Moved = true, Stationary = true };
        // Phases come back in a fixed order, Stationary, Moved, Ended, whatever order they were
        // set in.
        Assert.Equal(new[] { TouchPhase.Stationary, TouchPhase.Moved, TouchPhase.Ended }, rakentaja.Rakenna(oma));

        oma.Stationary = oma.Moved = oma.Ended = false;
        // An own setting with nothing checked gives an empty array, not null, so "accept none"
        // stays distinct from the defaults.
        Assert.Empty(rakentaja.Rakenna(oma));
    }
}
