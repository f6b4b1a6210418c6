/*
 * Builds the AI in Start from the inspector settings in asetukset and from the
 * Peliukkeli_ohjaus_Hallintapaneeli on the same object (its movement controller, the control
 * components it drives and its shoot button). It then steps the AI once per Update, so the AI
 * steers the character only through that panel's buttons.
 */
using UnityEngine;
using Peliukkeli_ohjaus;

namespace Artificial_Intelligence
{
    /// <summary>
    /// Put beside a Peliukkeli_ohjaus_Hallintapaneeli: the AI drives that character through its buttons.
    /// </summary>
    public class Artificial_Intelligence_Hallintapaneeli : MonoBehaviour
    {
        public Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin asetukset = new Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin();
        public Artificial_Intelligence_Handling tekoaly;

        void Start()
        {
            Peliukkeli_ohjaus_Hallintapaneeli ohjaus = GetComponent<Peliukkeli_ohjaus_Hallintapaneeli>();
            tekoaly = new Artificial_Intelligence_Handling_Hallintapaneelista_Rakentaja().Rakenna(
                asetukset,
                gameObject,
                ohjaus.liikkeen_hallitsija,
                ohjaus.peliukkeli_ohjaus.ohjausvoiman_hallitsija.hallittavat_ohjaus_komponentit,
                ohjaus.ampumis_nappula
            );
        }

        void Update()
        {
            // tekoaly is null until Start has run.
            tekoaly.Paivita();
        }
    }
}
