using UnityEngine;

namespace Level_hallinta {
    public abstract class Toiminnon_suorittaja {
        public abstract bool Suorita ();
    }

    /// <summary>
    /// Changes its counter by its step each time it runs.
    /// </summary>
    public class Muuta_laskuria : Toiminnon_suorittaja {
        public Laskuri toiminnon_kohde;
        public int muutos = 1;

        public Muuta_laskuria (Laskuri p_toiminnon_kohde) {
            toiminnon_kohde = p_toiminnon_kohde;
        }

        public override bool Suorita () {
            toiminnon_kohde.arvo += muutos;
            return true;
        }
    }

    /// <summary>
    /// Registers the object of an event and runs the action on it; Rekisteroi is the method that
    /// an event hands its object to.
    /// </summary>
    public class Tapahtumien_rekisteroija<T> {
        public Toiminnon_suorittaja toiminto;
        public bool ohita_levelin_tila;
        public T kohde_olio;

        public Tapahtumien_rekisteroija (Toiminnon_suorittaja p_toiminto, bool p_ohita_levelin_tila = false) {
            toiminto = p_toiminto;
            ohita_levelin_tila = p_ohita_levelin_tila;
        }

        public void Rekisteroi (T p_kohde_olio) {
            kohde_olio = p_kohde_olio;
            toiminto.Suorita ();
        }
    }
}
