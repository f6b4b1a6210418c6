/*
 * Turns the inspector parameter objects into the AI's runtime parts. Each builder passes the
 * parameter values its part needs to that part's constructor. The target determiner builder picks
 * the static or the target-dependent class from tyyppi, and the weapon user builder first builds
 * its timer from spawnerin_asetukset. EsteenHavaitsija_Parametrit_Hallintapaneeliin holds the
 * obstacle detector's inspector values.
 */
using System.Collections.Generic;
using UnityEngine;
using Menu;
using Target_ohjaus;
using static Target_ohjaus.Prefab_and_instances;
using Peliukkeli_ohjaus;

namespace Artificial_Intelligence
{
    public class TargetinHavaitsija_Hallintapaneelista_Rakentaja
    {
        public TargetinHavaitsija Rakenna(TargetinHavaitsija_Parametrit_Hallintapaneeliin parametrit, Artificial_Intelligence_Handling tekoaly)
        {
            // The built detector keeps a reference to tekoaly, through which it reads the
            // character and writes the target.
            return new TargetinHavaitsija(parametrit.max_distance_to_target, parametrit.nakokentta_asteina, parametrit.layerMask, parametrit.hakuvali_kun_ei_targettia, parametrit.hakuvali_kun_on_target, parametrit.nakoyhteyden_testausvali, tekoaly);
        }
    }

    /// <summary>
    /// Serializable, so the inspector can show and save these fields inside the AI settings.
    /// </summary>
    [System.Serializable]
    public class EsteenHavaitsija_Parametrit_Hallintapaneeliin
    {
        // how far ahead of the character's centre an obstacle is looked for
        public float havaintoetaisyys = 1;
        // the height of the looking ray from the character's centre: low obstacles are seen near the feet
        public float havaintokorkeus = -0.5f;
        // how high over the obstacle's face the alternative target is
        public float ylityskorkeus = 1.5f;
        /// <summary>
        /// −1 sets every bit, so by default the ray considers all layers.
        /// </summary>
        public LayerMask layerMask = -1;
    }

    public class EsteenHavaitsija_Hallintapaneelista_Rakentaja
    {
        public EsteenHavaitsija Rakenna(
            EsteenHavaitsija_Parametrit_Hallintapaneeliin parametrit,
            Modified_GameObject modified_gameobject,
            Peliukkelin_Liikkeen_Hallitsija peliukkelin_liikkeen_hallitsija,
            List<Hallittava_OhjausKomponentti> hallittavat_ohjauskomponentit,
            float liipaisuetaisyys_kohdepositiossa,
            float jumiutuneeksi_rajatun_alueen_sade
        )
        {
            return new EsteenHavaitsija(parametrit.havaintoetaisyys, parametrit.havaintokorkeus, parametrit.ylityskorkeus, parametrit.layerMask, modified_gameobject, peliukkelin_liikkeen_hallitsija);
        }
    }

    public class LiikeKohteidenMaarittaja_Hallintapaneelista_Rakentaja
    {
        public LiikeKohteidenMaarittaja Rakenna(
            LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin parametrit,
            Modified_GameObject modified_gameobject,
            float liipaisuetaisyys_kohdepositiossa,
            float jumiutuneeksi_rajatun_alueen_sade
        )
        {
            // Any tyyppi other than Staattinen builds the target-dependent determiner, which reads
            // only asetukset_Targetin_Sijainnista_Riippuva.
            if (parametrit.tyyppi == LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Tyyppi.Staattinen)
                return new Staattinen_LiikeKohteidenMaarittaja(
                    parametrit.asetukset_staattinen.kohteet,
                    parametrit.asetukset_staattinen.kohteiden_maaritystapa == Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.KohteidenMaaritys.Suhteellisena_alkupositioon,
                    parametrit.asetukset_staattinen.odotusviive_kaannyttaessa,
                    modified_gameobject,
                    liipaisuetaisyys_kohdepositiossa,
                    jumiutuneeksi_rajatun_alueen_sade
                );
            else
                return new Targetin_Sijainnista_Riippuva_LiikeKohteidenMaarittaja(
                    parametrit.asetukset_Targetin_Sijainnista_Riippuva.target_position_parameters,
                    modified_gameobject,
                    liipaisuetaisyys_kohdepositiossa,
                    jumiutuneeksi_rajatun_alueen_sade
                );
        }
    }

    public class AseenKayttaja_Hallintapaneelista_Rakentaja
    {
        public AseenKayttaja Rakenna(AseenKayttaja_Parametrit_Hallintapaneeliin parametrit, Liikuttaja liikuttaja, Button_elem ampumis_nappula)
        {
            // The timer is built here and handed to this weapon user alone.
            return new AseenKayttaja(new GameObject_SpawnerTimer_Hallintapaneelista_Rakentaja().Rakenna(parametrit.spawnerin_asetukset), liikuttaja, ampumis_nappula);
        }
    }
}
