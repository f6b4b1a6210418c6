/*
 * Serializable two-value setting; ei is 0 and kylla is 1.
 */
using UnityEngine;

namespace Target_ohjaus_Level_hallintaan {
    [System.Serializable]
    public enum Kylla_Ei {
        ei,
        kylla
    }
}
