/*
 * Runs an AI character frame by frame. Paivita takes the detection state from the target detector
 * (ei_havaintoa when there is no detector) and picks the first mode flagged for that state. On a
 * change of mode it releases the old mode's buttons and restarts the new mode's targeting from the
 * character's current place. It then asks the obstacle detector, if there is one, for a blocked
 * way, a jump permission and a point over the obstacle, and hands these to the mode. The mode
 * checks its position against its target determiner, updates the mover's button states and, if it
 * has one, lets its weapon user aim and shoot.
 */
using System.Collections.Generic;
using UnityEngine;
using Menu;
using Ohjaus_2D;
using Ohjaus_laite;
using Target_ohjaus;
using static Target_ohjaus.Prefab_and_instances;

namespace Artificial_Intelligence
{
    /// <summary>
    /// Each frame: the detection state, the first mode flagged for it, the obstacle detector,
    /// then the mode.
    /// </summary>
    public class Artificial_Intelligence_Handling
    {
        /// <summary>
        /// One entry per mode; valitaan_tilassa says in which detection states the mode is chosen.
        /// </summary>
        public class ToimintaMoodin_Valinnat
        {
            public ToimintaMoodi moodi;
            // indexed by TargetinHavaitsija.Havaintotila
            public bool[] valitaan_tilassa;
        }

        public Modified_GameObject this_Modified_GameObject;
        public TargetinHavaitsija targetin_havaitsija = null;
        public EsteenHavaitsija esteen_havaitsija = null;
        public List<ToimintaMoodin_Valinnat> toimintamoodit = new List<ToimintaMoodin_Valinnat>();
        public ToimintaMoodi nykyinen_moodi = null;

        public Artificial_Intelligence_Handling(GameObject gameobject)
        {
            this_Modified_GameObject = new Modified_GameObject(gameobject);
        }

        public void LisaaTargetinHavaitsija(TargetinHavaitsija havaitsija)
        {
            targetin_havaitsija = havaitsija;
        }

        public void LisaaEsteenHavaitsija(EsteenHavaitsija havaitsija)
        {
            esteen_havaitsija = havaitsija;
        }

        public void LisaaToimintaMoodi(ToimintaMoodi moodi, bool ei_havaintoa, bool havainto_tehty, bool nakee, bool nakee_takana)
        {
            // The flags must follow the enum order ei_havaintoa, havainto_tehty, nakee,
            // nakee_takana, because Paivita indexes them with (int)tila: nakee is 2, so the third
            // flag decides.
            toimintamoodit.Add(new ToimintaMoodin_Valinnat { moodi = moodi, valitaan_tilassa = new bool[] { ei_havaintoa, havainto_tehty, nakee, nakee_takana } });
        }

        public void Paivita()
        {
            // Without a target detector the state is ei_havaintoa in every frame, so only modes
            // flagged for that state can be chosen.
            TargetinHavaitsija.Havaintotila tila = TargetinHavaitsija.Havaintotila.ei_havaintoa;
            if (targetin_havaitsija != null)
                tila = targetin_havaitsija.Paivita();

            // Find returns the first match, so the list order is the priority. With no match the
            // frame ends here, and the current mode's buttons stay as it last left them.
            ToimintaMoodin_Valinnat valittu = toimintamoodit.Find(obj => obj.valitaan_tilassa[(int)tila]);
            if (valittu == null)
                return;
            // The modes share the character and its buttons: the left mode lets go of what it
            // pressed, and the mode taken into use sets its own target again and starts from where
            // the character is now, as on a new target.
            if (valittu.moodi != nykyinen_moodi)
            {
                if (nykyinen_moodi != null)
                {
                    nykyinen_moodi.liikuttaja.PaivitaOhjauksienTilat(false, false, Vector2.zero, true);
                    if (nykyinen_moodi.aseen_kayttaja != null)
                        nykyinen_moodi.aseen_kayttaja.ampumisnappulan_painaja.AsetaUusiTila(false);
                }
                nykyinen_moodi = valittu.moodi;
                nykyinen_moodi.liikekohteiden_maarittaja.AsetaSeuraavaKohde(nykyinen_moodi.liikekohteiden_maarittaja.AnnaSeuraavaKohde());
                nykyinen_moodi.liikekohteiden_maarittaja.JaikoPyorimaanEesTaas(true, this_Modified_GameObject.gameobject.transform.position.Convert_to_Vector2());
            }

            // Defaults when there is no obstacle detector: the way counts as open, jumping is not
            // allowed and the alternative target is zero.
            bool este = false;
            bool saa_hypata = false;
            Vector2 vaihtoehtoinen_kohde = Vector2.zero;
            if (esteen_havaitsija != null)
            {
                este = esteen_havaitsija.Havaitse();
                saa_hypata = esteen_havaitsija.saa_hypata;
                vaihtoehtoinen_kohde = esteen_havaitsija.vaihtoehtoinen_kohde;
            }
            nykyinen_moodi.Suorita(este, vaihtoehtoinen_kohde, saa_hypata);
        }
    }

    public class ToimintaMoodi
    {
        public LiikeKohteidenMaarittaja liikekohteiden_maarittaja;
        public Liikuttaja liikuttaja;
        public AseenKayttaja aseen_kayttaja;

        public ToimintaMoodi(LiikeKohteidenMaarittaja p_liikekohteiden_maarittaja, Liikuttaja p_liikuttaja, AseenKayttaja p_aseen_kayttaja)
        {
            liikekohteiden_maarittaja = p_liikekohteiden_maarittaja;
            liikuttaja = p_liikuttaja;
            aseen_kayttaja = p_aseen_kayttaja;
        }

        public void Suorita(bool annetaan_vaihtoehtoinen_kohde, Vector2 vaihtoehtoinen_kohde, bool saa_hypata)
        {
            // liikutetaan, from TarkistaSijainti, tells the mover whether to move at all this
            // frame.
            bool liikutetaan = liikekohteiden_maarittaja.TarkistaSijainti(liikuttaja, annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde);
            // Once stuck going back and forth, the movement stays stopped.
            if (liikekohteiden_maarittaja.JaikoPyorimaanEesTaas(annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde))
                liikuttaja.liikkeen_keskeytys = true;
            liikuttaja.PaivitaOhjauksienTilat(liikutetaan, annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde, saa_hypata);
            // The weapon user is optional; a mode without one only moves.
            if (aseen_kayttaja != null)
                aseen_kayttaja.Paivita();
        }
    }

    /// <summary>
    /// With a target, turns the character toward it and presses the shoot button each time its
    /// timer fires.
    /// </summary>
    public class AseenKayttaja
    {
        public GameObject_Spawner.Spawner_Timer ajastin;
        public Liikuttaja liikuttaja;
        public VirtuaalisenNappulan_PainajaApuri ampumisnappulan_painaja;

        public AseenKayttaja(GameObject_Spawner.Spawner_Timer p_ajastin, Liikuttaja p_liikuttaja, Button_elem ampumis_nappula)
        {
            ajastin = p_ajastin;
            liikuttaja = p_liikuttaja;
            ampumisnappulan_painaja = new VirtuaalisenNappulan_PainajaApuri(ampumis_nappula);
        }

        public void Paivita()
        {
            // The target is read from the mover's Modified_GameObject, so aiming and shooting
            // follow whatever target is set there.
            GameObject target = liikuttaja.modified_gameobject.target_gameobject;
            bool ammutaan = false;
            if (target != null)
            {
                liikuttaja.KaannaOhjattavaKohtiPositiota(target.transform.position.Convert_to_Vector2());
                // The button is pressed only in frames where the timer gives a count above zero
                // and is released in all other frames. When the target is gone, it is released at
                // once.
                ammutaan = ajastin.Anna_Maara() > 0;
            }
            ampumisnappulan_painaja.AsetaUusiTila(ammutaan);
        }
    }
}
