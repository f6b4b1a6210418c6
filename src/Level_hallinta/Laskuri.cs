using UnityEngine;

namespace Level_hallinta {
    /// <summary>
    /// A state of the level.
    /// </summary>
    public abstract class Tila {
        public int id;
    }

    public class Laskuri : Tila {
        public int arvo;
        public int alkuarvo;

        public Laskuri (int p_alkuarvo) {
            alkuarvo = p_alkuarvo;
            arvo = alkuarvo;
        }

        // a new counter at the start value
        public Laskuri AnnaKopio (int p_id) {
            Laskuri kopio = new Laskuri (alkuarvo);
            kopio.id = p_id;
            return kopio;
        }

        public void Nollaa () {
            arvo = alkuarvo;
        }
    }
}
