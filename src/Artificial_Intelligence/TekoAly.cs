/*
 * Moves a non-player character toward movement targets in 2D. One of the target-picking classes
 * decides where the character should go and whether it has arrived or is stuck. Liikuttaja then
 * turns that target into virtual button presses on the character's control components. Both sides
 * share the Modified_GameObject: the target pickers write its target_position and Liikuttaja reads
 * it. The abstract base supplies an arrival test (a trigger circle plus a check on the step swept
 * since the last update) and stuck detection. One subclass walks a fixed list of points back and
 * forth, and the other rebuilds its target from another object's transform on every check.
 */
using UnityEngine;
using System.Collections.Generic;

using Ohjaus_2D;
using Ohjaus_laite;

using Target_ohjaus;
using static Target_ohjaus.Prefab_and_instances;
using Peliukkeli_ohjaus;

using System;

namespace Artificial_Intelligence
{
    /// <summary>
    /// Base for the target pickers. It keeps the current target in
    /// modified_gameobject.target_position and supplies the arrival and stuck tests. Subclasses
    /// decide the next target through AnnaSeuraavaKohde and wrap the tests in TarkistaSijainti.
    /// </summary>
    public abstract class LiikeKohteidenMaarittaja
    {
        public Modified_GameObject modified_gameobject;
        /// <summary>
        /// Radius of the trigger circle around the target. A distance exactly equal to it already
        /// counts as inside, because OnkoAlueella compares with &lt;=.
        /// </summary>
        public float liipaisuetaisyys_kohdepositiossa;
        /// <summary>
        /// Radius used by JaikoPyorimaanEesTaas: back-and-forth motion only counts toward being
        /// stuck while the character stays within this distance of the remembered area centre.
        /// </summary>
        public float jumiutuneeksi_rajatun_alueen_sade;

        /// <summary>
        /// Picks the initial target from seuraava_kohde. A relative coordinate is offset by the
        /// object's position at construction. Otherwise a referenced object's current position wins
        /// over the plain coordinate. The current position also becomes edel_position, so the first
        /// swept step starts where the character was created.
        /// </summary>
        public LiikeKohteidenMaarittaja(Modified_GameObject p_modified_gameobject, float p_liipaisuetaisyys_kohdepositiossa, float p_jumiutuneeksi_rajatun_alueen_sade, Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet seuraava_kohde, bool kohde_annettu_suhteelisena_alkupositioon)
        {
            modified_gameobject = p_modified_gameobject;
            liipaisuetaisyys_kohdepositiossa = p_liipaisuetaisyys_kohdepositiossa;
            jumiutuneeksi_rajatun_alueen_sade = p_jumiutuneeksi_rajatun_alueen_sade;
            if(kohde_annettu_suhteelisena_alkupositioon == true)
            {
                modified_gameobject.target_position = MuunnaSuhteellinenKoordinaattiAbsoluuttiseksi(seuraava_kohde.koordinaatti);
            }
            else
            {
                if(seuraava_kohde.sijainti != null)
                {
                    modified_gameobject.target_position = seuraava_kohde.sijainti.transform.position.Convert_to_Vector2();
                }
                else
                {
                    modified_gameobject.target_position = seuraava_kohde.koordinaatti;
                }
            }

            edel_position = modified_gameobject.gameobject.transform.position.Convert_to_Vector2();
        }

        /// <summary>
        /// In both subclasses this returns true while the target is not reached and false on
        /// arrival. When annetaan_vaihtoehtoinen_kohde is set, arrival is measured against
        /// vaihtoehtoinen_kohde instead of the stored target.
        /// </summary>
        public abstract bool TarkistaSijainti(Liikuttaja liikuttaja, bool annetaan_vaihtoehtoinen_kohde = false, Vector2 vaihtoehtoinen_kohde = new Vector2(), bool ei_olla_kohteessa = false, bool ala_tarkista_ollaanko_kohteessa = false);
        /// <summary>
        /// Reports the latched stuck flag without running the detection. Only JaikoPyorimaanEesTaas
        /// sets that flag.
        /// </summary>
        public bool OnkoTodettuJumiutuneeksi()
        {
            if(todettu_jumiutuneeksi == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// With an alternative target, rewrites target_position from the subclass's own
        /// AnnaSeuraavaKohde. Without one, target_position is left alone.
        /// </summary>
        public void VarmistaSeuraavaKohdeOikeaksi(bool annetaan_vaihtoehtoinen_kohde)
        {
            if(annetaan_vaihtoehtoinen_kohde == true)
            {
                modified_gameobject.target_position = AnnaSeuraavaKohde();
            }
        }

        public Vector2 AnnaKohde(bool annetaan_vaihtoehtoinen_kohde, Vector2 vaihtoehtoinen_kohde)
        {
            if (annetaan_vaihtoehtoinen_kohde == true)
            {
                return vaihtoehtoinen_kohde;
            }
            else
            {
                return modified_gameobject.target_position;
            }
        }

        /// <summary>
        /// Arrival test; either skip flag makes it return false at once. Inside the trigger circle
        /// it waits for the closest approach: the first frame inside records the distance, and
        /// later frames return true once the distance grows. Outside the circle it still returns
        /// true if the step from edel_position to the current position crossed the whole circle
        /// within one frame.
        /// </summary>
        public bool OnkoKohteessa(bool annetaan_vaihtoehtoinen_kohde, Vector2 vaihtoehtoinen_kohde, bool ei_olla_kohteessa, bool ala_tarkista_ollaanko_kohteessa) 
        {
            if(ei_olla_kohteessa == true | ala_tarkista_ollaanko_kohteessa == true)
            {
                return false;
            }
            else
            {
                Vector2 kohde = new Vector2();
                float etaisyys = 0f;
                position = modified_gameobject.gameobject.transform.position.Convert_to_Vector2();
                // A fresh solver is needed on each call, because Ratkaise only ever sets its found
                // flags to true and never clears them.
                Ympyran_ja_Suoran_Leikkauspisteet yjs_leikkauspisteet = new Ympyran_ja_Suoran_Leikkauspisteet();
                if (OnkoAlueella(annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde, ref kohde, ref etaisyys) == true)
                {
                    if (on_saapunut_seuraava_kohteen_alueelle == false)
                    {
                        // The circle radius is the current distance, so the current position lies
                        // on the circle. True needs both crossings to fall strictly inside the
                        // step from edel_position; otherwise this frame is recorded as the entry
                        // into the area.
                        yjs_leikkauspisteet.Ratkaise(edel_position, position, kohde, Vector2.Distance(position, kohde), true);
                        if (yjs_leikkauspisteet.ratkaisu1_loytyi == true & yjs_leikkauspisteet.ratkaisu2_loytyi == true)
                        {
                            return true;
                        }
                        else
                        {
                            edel_etaisyys_seuraavan_kohteen_keskustaan = etaisyys;
                            on_saapunut_seuraava_kohteen_alueelle = true;
                            return false;
                        }
                    }
                    else
                    {
                        // Example: distances 0.4, 0.2 and 0.25 on successive calls give false,
                        // false, true. The flag is then cleared so the next target starts fresh.
                        if(etaisyys > edel_etaisyys_seuraavan_kohteen_keskustaan)
                        {
                            on_saapunut_seuraava_kohteen_alueelle = false;
                            return true;
                        }
                        else
                        {
                            edel_etaisyys_seuraavan_kohteen_keskustaan = etaisyys;
                            return false;
                        }
                    }
                }
                else
                {
                    // Tunnelling check. With A=(0,0), B=(10,0), target (5,1) and trigger radius 2,
                    // the crossings fall at x≈3.27 and x≈6.73, both inside the step. So a
                    // character that jumped past the target in one frame still counts as arrived.
                    yjs_leikkauspisteet.Ratkaise(edel_position, position, kohde, liipaisuetaisyys_kohdepositiossa, true);
                    if (yjs_leikkauspisteet.ratkaisu1_loytyi == true & yjs_leikkauspisteet.ratkaisu2_loytyi == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Fills kohde and etaisyys for the caller and reports whether the character is within the
        /// trigger radius, inclusive. For example, radius 0.5 and distance 0.5 give true.
        /// </summary>
        public bool OnkoAlueella(bool annetaan_vaihtoehtoinen_kohde, Vector2 vaihtoehtoinen_kohde, ref Vector2 kohde, ref float etaisyys)
        {
            kohde = AnnaKohde(annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde);
            etaisyys = Vector2.Distance(kohde, modified_gameobject.gameobject.transform.position.Convert_to_Vector2());

            if (etaisyys <= liipaisuetaisyys_kohdepositiossa)
            {
                return true;
            }
            else
            {
                return false;   
            }
        }

        /// <summary>
        /// Target and area centre from the previous stuck check. Both start at the origin, so the
        /// first call compares against (0,0).
        /// </summary>
        Vector2 edel_kohde = Vector2.zero;
        Vector2 edel_jumiutuneeksi_testattava_alue = Vector2.zero;

        /// <summary>
        /// First strike, set after a frame of moving away from the target, or of standing still
        /// once the grace time has passed. A second such frame declares the character stuck.
        /// </summary>
        bool raju_kaannos_kaytetty = false;
        /// <summary>
        /// Grace flag raised when the target changes. While it is set, moving away is tolerated
        /// until the first step toward the target.
        /// </summary>
        bool kohteen_vaihdoksen_kaantyminen_kayttamatta = false;
        /// <summary>
        /// Time.time of the last reset, used to wait 0.5 s before a zero dot product counts as the
        /// first strike.
        /// </summary>
        float kohteen_vaihtumisaika = 0f;
        /// <summary>
        /// Stuck detection. Once stuck is latched it returns true on every later call, since the
        /// private flag is never cleared. Strikes are only judged outside the trigger circle, with
        /// the same target as last call and within the area radius; any other case resets the
        /// strike. This method also advances edel_position, which OnkoKohteessa uses as the start
        /// of its swept step.
        /// </summary>
        public bool JaikoPyorimaanEesTaas(bool annetaan_vaihtoehtoinen_kohde, Vector2 vaihtoehtoinen_kohde) 
        {
            if (todettu_jumiutuneeksi == true)
            {
                return true;
            }
            bool todetaan_jumiutuneeksi = false;

            Vector2 kohde_apu = new Vector2();
            float etaisyys_apu = 0f;
            Vector2 position = modified_gameobject.gameobject.transform.position.Convert_to_Vector2();
            
            float pistetulo = 0f;
            Vector2 tavoite_suunta = Vector2.zero;

            if (OnkoAlueella(annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde, ref kohde_apu, ref etaisyys_apu) == false)
            {
                // Distance from the remembered area centre. It decides whether the character is
                // still circling the same spot or has left it.
                float edel_suhteellinen_etaisyys_rajattuun_alueen_keskipisteseen = Vector2.Distance(position, edel_jumiutuneeksi_testattava_alue);
                if (kohde_apu.x == edel_kohde.x & kohde_apu.y == edel_kohde.y & edel_suhteellinen_etaisyys_rajattuun_alueen_keskipisteseen < jumiutuneeksi_rajatun_alueen_sade)
                {
                    tavoite_suunta = (kohde_apu - modified_gameobject.gameobject.transform.position.Convert_to_Vector2()).normalized;
                    // Positive when the last step went toward the target and negative when away. A
                    // zero-length step normalizes to zero and gives 0, as does a step at right
                    // angles.
                    pistetulo = Vector2.Dot(tavoite_suunta, (position - edel_position).normalized);

                    // & binds tighter than |, so this reads: moving away, or a zero product after
                    // the first strike. Example: target (10,0), previous position (1,0), current
                    // (0,0) gives a product of -1. With no grace pending, the first such frame is
                    // a strike and the second declares stuck.
                    if (pistetulo < 0 | raju_kaannos_kaytetty == true & pistetulo == 0)
                    {
                        if(kohteen_vaihdoksen_kaantyminen_kayttamatta == false)
                        {
                            if (raju_kaannos_kaytetty == false)
                            {
                                raju_kaannos_kaytetty = true;
                                
                            }
                            else
                            {
                                todetaan_jumiutuneeksi = true;
                                
                            }
                        }
                    }
                    else
                    {
                        // After a target change, moving away is ignored until a step toward the
                        // new target ends the grace.
                        if (kohteen_vaihdoksen_kaantyminen_kayttamatta == true)
                        {
                            if(pistetulo > 0)
                            {
                                kohteen_vaihdoksen_kaantyminen_kayttamatta = false;
                            }
                        }
                        else if (pistetulo == 0)
                        {
                            // Standing still or moving sideways for more than half a second after
                            // the last reset counts as the first strike.
                            if(Time.time > kohteen_vaihtumisaika + 0.5)                           
                            {
                                raju_kaannos_kaytetty = true;
                                kohteen_vaihdoksen_kaantyminen_kayttamatta = false;
                            }
                        }
                    }
                }    
                else
                {
                    // Target changed or the character left the area: clear the strike and restart
                    // the half-second timer.
                    raju_kaannos_kaytetty = false;
                    kohteen_vaihtumisaika = Time.time;
                    
                    if(kohde_apu.x != edel_kohde.x | kohde_apu.y != edel_kohde.y)
                    {
                        kohteen_vaihdoksen_kaantyminen_kayttamatta = true;
                    }
                    // The area centre moves only once the character is outside the radius. A
                    // target change within the radius keeps the same centre.
                    if(edel_suhteellinen_etaisyys_rajattuun_alueen_keskipisteseen >= jumiutuneeksi_rajatun_alueen_sade)
                    {
                        edel_jumiutuneeksi_testattava_alue = position;
                    }
                }
            }

            if(todetaan_jumiutuneeksi == true)
            {
                // Logged only once, because later calls return early at the top.
                Debug.LogWarning("jumittaa: " + modified_gameobject.gameobject.name + ", position: " + modified_gameobject.gameobject.transform.position.Convert_to_Vector2() + ", edel_position: " + edel_position + ", kohde: " + modified_gameobject.target_position + ", tavoite_suunta: " + tavoite_suunta + ", pistetulo: " + pistetulo);
                todettu_jumiutuneeksi = true;
            }

            // Stored after the test, so the next call compares against this frame's target and
            // position.
            edel_kohde = kohde_apu;
            edel_position = position;
            

            return todetaan_jumiutuneeksi;
        }
        bool todettu_jumiutuneeksi = false;

        float edel_etaisyys_seuraavan_kohteen_keskustaan;
        bool on_saapunut_seuraava_kohteen_alueelle = false;
        /// <summary>
        /// Overwrites the shared target that Liikuttaja steers toward.
        /// </summary>
        public void AsetaSeuraavaKohde(Vector2 p_seuraava_kohde)
        {
            modified_gameobject.target_position = p_seuraava_kohde;
        }
        public abstract Vector2 AnnaSeuraavaKohde();

        Vector2 position;
        Vector2 edel_position;
        /// <summary>
        /// Relative coordinates are offsets from the object's position at the moment of the call.
        /// For example, (2,0) with the object at (5,3) gives (7,3).
        /// </summary>
        public Vector2 MuunnaSuhteellinenKoordinaattiAbsoluuttiseksi(Vector2 suhteellinenKoord)
        {
            return suhteellinenKoord + modified_gameobject.gameobject.transform.position.Convert_to_Vector2();
        }

        /// <summary>
        /// Intersects the line through A and B with a circle. The found flags start false and are
        /// only ever set, so each instance serves one call.
        /// </summary>
        public class Ympyran_ja_Suoran_Leikkauspisteet
        {
            public Vector2 leikkauspiste1;
            public Vector2 leikkauspiste2;

            public bool ratkaisu1_loytyi = false;
            public bool ratkaisu2_loytyi = false;

            public void Ratkaise(Vector2 A, Vector2 B, Vector2 C, float R, bool suora_on_jana = false)
            {
                // https://stackoverflow.com/questions/13053061/circle-line-intersection-points
                /*
                 * A, B: suoran päätepisteiden koordinaatit
                 * C: ympyrän keskipisteen koordinaatit
                 * R: ympyrän säde
                 */

                float d = Vector2.Distance(A, B);
                // Unit direction of the line. If A equals B this is the zero vector, every
                // projection below becomes 0, and no point passes the strict segment test.
                Vector2 D = ((B - A).normalized);

                // Projection of C onto the line, as a distance from A along D. E is then the foot
                // of the perpendicular from C.
                float t = D.x * (C.x - A.x) + D.y * (C.y - A.y);

                Vector2 E = t * D + A;
                float distEC = Vector2.Distance(E, C);

                float dt;
                if (distEC < R)
                {
                    // Half the chord length: the two crossings lie dt before and dt after E along
                    // the line.
                    dt = Mathf.Sqrt(Mathf.Pow(R, 2) - Mathf.Pow(distEC, 2));

                    leikkauspiste1 = (t - dt) * D + A;
                    if(suora_on_jana == true)
                    {
                        // Segment test: the point must lie strictly after A and strictly before B
                        // along D, so a crossing exactly at an endpoint does not count.
                        if(D.x * (B.x - leikkauspiste1.x) + D.y * (B.y - leikkauspiste1.y) > 0 & D.x * (A.x - leikkauspiste1.x) + D.y * (A.y - leikkauspiste1.y) < 0)
                        {
                            ratkaisu1_loytyi = true;
                        }
                    }
                    else
                    {
                        ratkaisu1_loytyi = true;
                    }

                    leikkauspiste2 = (t + dt) * D + A;
                    if (suora_on_jana == true)
                    {
                        if (D.x * (B.x - leikkauspiste2.x) + D.y * (B.y - leikkauspiste2.y) > 0 & D.x * (A.x - leikkauspiste2.x) + D.y * (A.y - leikkauspiste2.y) < 0)
                        {
                            ratkaisu2_loytyi = true;
                        }
                    }
                    else
                    {
                        ratkaisu2_loytyi = true;
                    }
                }
                else if (distEC == R)
                {
                    leikkauspiste1 = E;
                    ratkaisu1_loytyi = true;
                }
            }
        }
    }

    /// <summary>
    /// Walks a fixed list of points back and forth. It goes forward to the last point, pauses for
    /// odotusviive_kaannyttaessa seconds, walks back to the first point, pauses again, and repeats.
    /// </summary>
    public class Staattinen_LiikeKohteidenMaarittaja : LiikeKohteidenMaarittaja
    {
        public LinkedList<Vector2> kohteet;
        /// <summary>
        /// Node of the current target. It moves with Next or Previous depending on palataan.
        /// </summary>
        LinkedListNode<Vector2> seuraava_kohde_Node;

        public float odotusviive_kaannyttaessa;

        /// <summary>
        /// While set, arrival checks are skipped until Time.time passes
        /// seuraavan_kohteen_asettamisaika.
        /// </summary>
        bool ajastettu_kaantyminen_asetettu = false;
        float seuraavan_kohteen_asettamisaika;

        /// <summary>
        /// True while walking from the last point back toward the first.
        /// </summary>
        bool palataan = false;

        /// <summary>
        /// p_kohteet[0] goes to the base as the first target, so an empty list throws on indexing.
        /// All relative points are converted against the same current position, so the list and the
        /// initial target agree and the walk starts at the first node.
        /// </summary>
        public Staattinen_LiikeKohteidenMaarittaja(List<Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet> p_kohteet, bool kohteet_annettu_suhteelisena_alkupositioon, float p_odotusviive_kaannyttaessa, Modified_GameObject p_modified_gameobject, float p_liipaisuetaisyys_kohdepositiossa, float p_jumiutuneeksi_rajatun_alueen_sade) : 
            base(p_modified_gameobject, p_liipaisuetaisyys_kohdepositiossa, p_jumiutuneeksi_rajatun_alueen_sade, p_kohteet[0], kohteet_annettu_suhteelisena_alkupositioon)
        {
            kohteet = new LinkedList<Vector2>();
            if (kohteet_annettu_suhteelisena_alkupositioon == true)
            {
                p_kohteet.ForEach((obj) =>
                {
                    kohteet.AddLast(MuunnaSuhteellinenKoordinaattiAbsoluuttiseksi(obj.koordinaatti));
                });
            }
            else
            {
                p_kohteet.ForEach((obj) =>
                {
                    if (obj.sijainti != null)
                    {
                        kohteet.AddLast(obj.sijainti.transform.position.Convert_to_Vector2());
                    }
                    else
                    {
                        kohteet.AddLast(obj.koordinaatti);
                    }
                });
            }
            odotusviive_kaannyttaessa = p_odotusviive_kaannyttaessa;
            seuraava_kohde_Node = kohteet.First;
        }

        /// <summary>
        /// Returns true while the current waypoint is not reached. With an alternative target,
        /// arrival is tested against it, but the waypoint never advances. During an end-point pause
        /// it returns false and only checks the timer.
        /// </summary>
        public override bool TarkistaSijainti(Liikuttaja liikuttaja, bool annetaan_vaihtoehtoinen_kohde = false, Vector2 vaihtoehtoinen_kohde = new Vector2(), bool ei_olla_kohteessa = false, bool ala_tarkista_ollaanko_kohteessa = false)
        {
            VarmistaSeuraavaKohdeOikeaksi(annetaan_vaihtoehtoinen_kohde);              
            if(ajastettu_kaantyminen_asetettu == false)
            {
                if (OnkoKohteessa(annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde, ei_olla_kohteessa, ala_tarkista_ollaanko_kohteessa) == true)
                {
                    if (annetaan_vaihtoehtoinen_kohde == false)
                    {
                        if (ajastettu_kaantyminen_asetettu == false)
                        {
                            
                            bool onko_loppukohde = false;
                            // Reaching the first point while returning, or the last point while
                            // going forward, flips the direction and starts a pause instead of
                            // advancing. With points P0, P1, P2 the order is P0, P1, P2, pause,
                            // P1, P0, pause, P1, and so on. A single point is both first and last,
                            // so each arrival only starts another pause.
                            if (palataan == true)
                            {
                                if (seuraava_kohde_Node.Equals(kohteet.First) == true)
                                {
                                    onko_loppukohde = true;
                                    palataan = false;
                                }
                            }
                            else
                            {
                                if (seuraava_kohde_Node.Equals(kohteet.Last) == true)
                                {
                                    onko_loppukohde = true;
                                    palataan = true;
                                }
                            }
                            
                            if (onko_loppukohde == true)
                            {
                                ajastettu_kaantyminen_asetettu = true;
                                seuraavan_kohteen_asettamisaika = Time.time + odotusviive_kaannyttaessa;
                            }
                            else
                            {
                                AsetaSeuraavaKohde();
                            }
                            
                        }
                    }
                    
                    return false;
                }
                else
                {
                    return true;
                }

            }
            else
            {
                // Pause over: step to the neighbouring node, which also clears the pause flag.
                if(Time.time > seuraavan_kohteen_asettamisaika)
                {
                    AsetaSeuraavaKohde();
                    
                }
                return false;
            }
        }


        /// <summary>
        /// Steps the node one place in the current direction and publishes its value as
        /// target_position. When run from TarkistaSijainti, the direction has already been flipped
        /// at an end point. With a single point the node stays put, but the pause flag is still
        /// cleared.
        /// </summary>
        public void AsetaSeuraavaKohde()
        {             
            if (kohteet.Count > 1)
            {
                if (palataan == true)
                {
                    seuraava_kohde_Node = seuraava_kohde_Node.Previous;
                }
                else
                {
                    seuraava_kohde_Node = seuraava_kohde_Node.Next;
                }
                AsetaSeuraavaKohde(AnnaSeuraavaKohde());
            }

            ajastettu_kaantyminen_asetettu = false;
        }

        public override Vector2 AnnaSeuraavaKohde()
        {
            return seuraava_kohde_Node.Value;
        }

        /// <summary>
        /// Moves the current waypoint inside the list. target_position keeps the old value until it
        /// is next rewritten, for example by VarmistaSeuraavaKohdeOikeaksi with an alternative
        /// target.
        /// </summary>
        public void SiirraSeuraavaKohde(Vector2 koordinaatit)
        {
            seuraava_kohde_Node.Value = new Vector2(koordinaatit.x, koordinaatit.y);
        }
    }

    /// <summary>
    /// Follows another object: the coordinate builder rebuilds the target from
    /// modified_gameobject.target_gameobject's transform on every check. The base gets a zero
    /// relative offset, so until the first check the target is the object's own position.
    /// </summary>
    public class Targetin_Sijainnista_Riippuva_LiikeKohteidenMaarittaja : LiikeKohteidenMaarittaja
    {

        public Koordinaattiasetukset_Hallintapaneeliin target_position_parameters;
        public Koordinaattiasetukset_Hallintapaneelista_Rakentaja koordinaatti_rakentaja;

        public Targetin_Sijainnista_Riippuva_LiikeKohteidenMaarittaja(Koordinaattiasetukset_Hallintapaneeliin p_target_position_parameters, Modified_GameObject p_modified_gameobject, float p_liipaisuetaisyys_kohdepositiossa, float p_jumiutuneeksi_rajatun_alueen_sade) :
            base(p_modified_gameobject, p_liipaisuetaisyys_kohdepositiossa, p_jumiutuneeksi_rajatun_alueen_sade, new Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Kohteet(Vector2.zero, null), true)
        {
            target_position_parameters = p_target_position_parameters;
            koordinaatti_rakentaja = new Koordinaattiasetukset_Hallintapaneelista_Rakentaja();
        }

        /// <summary>
        /// Refreshes the target first, using the alternative when given and the rebuilt target
        /// otherwise, then tests arrival. On arrival it turns the character to face the followed
        /// object when a Liikuttaja is supplied, and returns false.
        /// </summary>
        public override bool TarkistaSijainti(Liikuttaja liikuttaja, bool annetaan_vaihtoehtoinen_kohde = false, Vector2 vaihtoehtoinen_kohde = new Vector2(), bool ei_olla_kohteessa = false, bool ala_tarkista_ollaanko_kohteessa = false)
        {
            VarmistaSeuraavaKohdeOikeaksi(annetaan_vaihtoehtoinen_kohde);

            if (annetaan_vaihtoehtoinen_kohde == true)
            {
                AsetaSeuraavaKohde(vaihtoehtoinen_kohde);
            }
            else
            {
                AsetaSeuraavaKohde();
            }

            if (OnkoKohteessa(annetaan_vaihtoehtoinen_kohde, vaihtoehtoinen_kohde, ei_olla_kohteessa, ala_tarkista_ollaanko_kohteessa) == true)
            {
                if (liikuttaja != null)
                {
                    liikuttaja.KaannaOhjattavaKohtiPositiota(modified_gameobject.target_gameobject.transform.position.Convert_to_Vector2());

                }
                return false;
            }
            else
            {
                return true;
            }                
        }

        public void AsetaSeuraavaKohde()
        {
            AsetaSeuraavaKohde(AnnaSeuraavaKohde());
        }

        /// <summary>
        /// Builds the target from target_position_parameters and the followed object's transform,
        /// using the builder's own mapping.
        /// </summary>
        public override Vector2 AnnaSeuraavaKohde()
        {
            return koordinaatti_rakentaja.Rakenna(target_position_parameters, modified_gameobject.target_gameobject.transform);
        }
    }

    /// <summary>
    /// Steers by pressing virtual buttons. Each accepted control component gets a positive and a
    /// negative button, pressed from the sign of the steering direction along that component's
    /// axis.
    /// </summary>
    public class Liikuttaja
    {
        public Modified_GameObject modified_gameobject;
        public Peliukkelin_Liikkeen_Hallitsija peliukkelin_liikkeen_hallitsija;         

        public List<OhjauskomponenttiRajapinta> ohjauskomponenttirajapinnat;
        /// <summary>
        /// Optional jump input: a y component rejected by hallittavat_suunnat, kept only when
        /// lisaa_hyppy is set.
        /// </summary>
        public OhjauskomponenttiRajapinta hyppykomponenttirajapinta = null;

        //vakiot, dynaamiset
        public Vector2 hallittavat_suunnat;
        /// <summary>
        /// When set, PaivitaOhjauksienTilat releases every steering button as if the character were
        /// not moving.
        /// </summary>
        public bool liikkeen_keskeytys = false;

        /// <summary>
        /// The given components are sorted in list order through LisaaHallittava_OhjausKomponentti.
        /// </summary>
        public Liikuttaja(Modified_GameObject p_modified_gameobject, Peliukkelin_Liikkeen_Hallitsija p_peliukkelin_liikkeen_hallitsija, List<Hallittava_OhjausKomponentti> p_hallittavat_ohjauskomponentit, Vector2 p_hallittavat_suunnat, bool lisaa_hyppy)
        {
            modified_gameobject = p_modified_gameobject;
            peliukkelin_liikkeen_hallitsija = p_peliukkelin_liikkeen_hallitsija;

            ohjauskomponenttirajapinnat = new List<OhjauskomponenttiRajapinta>();
            hallittavat_suunnat = p_hallittavat_suunnat;
            p_hallittavat_ohjauskomponentit.ForEach((obj) =>
            {
                LisaaHallittava_OhjausKomponentti(obj, lisaa_hyppy);
                
            });
        }

        public bool OnkoSopivaOhjauskomponetti(Hallittava_OhjausKomponentti komponentti)
        {
            bool apu = true;
            // An axis value of 0 disables that axis; any other value enables it.
            if (hallittavat_suunnat.x == 0 && komponentti.suunta_parametrit.suunta_komponentti == VoimaVektori.SuuntaParametrit.suunta_x)
            {
                apu = false;
            }
            if (hallittavat_suunnat.y == 0 && komponentti.suunta_parametrit.suunta_komponentti == VoimaVektori.SuuntaParametrit.suunta_y)
            {
                apu = false;
            }
            return apu;
        }

        /// <summary>
        /// Accepted components get their own interface. A rejected y component becomes the jump
        /// input when lisaa_hyppy is set, replacing any earlier one; a rejected x component is
        /// dropped. Example: directions (1,0) with an x and a y component and lisaa_hyppy true give
        /// an x steering interface and a y jump input.
        /// </summary>
        public void LisaaHallittava_OhjausKomponentti(Hallittava_OhjausKomponentti komponentti, bool lisaa_hyppy)
        {
            if (OnkoSopivaOhjauskomponetti(komponentti) == true)
            {
                ohjauskomponenttirajapinnat.Add(new OhjauskomponenttiRajapinta(komponentti));
            }
            else if (lisaa_hyppy == true && komponentti.suunta_parametrit.suunta_komponentti == VoimaVektori.SuuntaParametrit.suunta_y)
            {
                hyppykomponenttirajapinta = new OhjauskomponenttiRajapinta(komponentti);
            }
        }
        
        /// <summary>
        /// Maps one control component onto a pair of virtual buttons along its axis.
        /// </summary>
        public class OhjauskomponenttiRajapinta
        {
            public Hallittava_OhjausKomponentti hallittava_ohjauskomponentti;
            public Vector2 suuntavektori;

            public VirtuaalisenNappulan_PainajaApuri positiivinen_ohjausrajapinta;
            public VirtuaalisenNappulan_PainajaApuri negatiivinen_ohjausrajapinta;

            public OhjauskomponenttiRajapinta(Hallittava_OhjausKomponentti p_hallittava_ohjauskomponentti)
            {
                hallittava_ohjauskomponentti = p_hallittava_ohjauskomponentti;
                // Any axis index other than suunta_x or suunta_y leaves suuntavektori at zero, so
                // both buttons are always released.
                if(hallittava_ohjauskomponentti.suunta_parametrit.suunta_komponentti == VoimaVektori.SuuntaParametrit.suunta_x)
                {
                    suuntavektori = Vector2.right;
                }
                else if(hallittava_ohjauskomponentti.suunta_parametrit.suunta_komponentti == VoimaVektori.SuuntaParametrit.suunta_y)
                {
                    suuntavektori = Vector2.up;
                }

                positiivinen_ohjausrajapinta = new VirtuaalisenNappulan_PainajaApuri(hallittava_ohjauskomponentti.ohjaus_elementti.positiivinen_ohjaus);
                negatiivinen_ohjausrajapinta = new VirtuaalisenNappulan_PainajaApuri(hallittava_ohjauskomponentti.ohjaus_elementti.negatiivinen_ohjaus);
            }

            /// <summary>
            /// Presses at most one of the two buttons. With axis right and direction (0.3,-0.8),
            /// the positive button is pressed; with axis up, the negative one. A zero product
            /// releases both.
            /// </summary>
            public void PaivitaTila(Vector2 ohjailusuunta)
            {
                float pistetulo = Vector2.Dot(suuntavektori, ohjailusuunta);
                if (pistetulo > 0)
                {
                    positiivinen_ohjausrajapinta.AsetaUusiTila(true);
                    negatiivinen_ohjausrajapinta.AsetaUusiTila(false);
                }
                else if (pistetulo < 0)
                {
                    positiivinen_ohjausrajapinta.AsetaUusiTila(false);
                    negatiivinen_ohjausrajapinta.AsetaUusiTila(true);
                }
                else
                {
                    positiivinen_ohjausrajapinta.AsetaUusiTila(false);
                    negatiivinen_ohjausrajapinta.AsetaUusiTila(false);
                }
            }
        }

        /// <summary>
        /// The target is the stored one, or the alternative when that is closer. The steering
        /// direction is 2·goal − velocity, both normalized first, which pushes against the current
        /// drift. Goal (1,0) with velocity (0,1) gives (2,-1), pressing right and down. A
        /// standstill normalizes to zero, leaving 2·goal.
        /// </summary>
        public void PaivitaOhjauksienTilat(bool liikutetaan, bool annetaan_vaihtoehtoinen_kohde, Vector2 vaihtoehtoinen_kohde, bool saa_hypata)
        {
            Vector2 ohjailusuunta;
            if (liikutetaan == true && liikkeen_keskeytys == false)
            {
                Vector2 position = modified_gameobject.gameobject.transform.position.Convert_to_Vector2();
                Vector2 target = modified_gameobject.target_position;
                if (annetaan_vaihtoehtoinen_kohde == true && Vector2.Distance(position, target) > Vector2.Distance(position, vaihtoehtoinen_kohde))
                {
                    target = vaihtoehtoinen_kohde;
                }
                Vector2 tavoitesuunta = target - position;

                Vector2 vektori_nyky_suhteessa_maailmaan = peliukkelin_liikkeen_hallitsija.GetVelocity();
                
                tavoitesuunta = tavoitesuunta.normalized;
                vektori_nyky_suhteessa_maailmaan = vektori_nyky_suhteessa_maailmaan.normalized;
                
                Vector2 ohjauseron_suunta = tavoitesuunta - vektori_nyky_suhteessa_maailmaan;
                ohjailusuunta = tavoitesuunta + ohjauseron_suunta;
            }
            else
            {
                // A zero direction releases both buttons of every interface.
                ohjailusuunta = Vector2.zero;
            }
            ohjauskomponenttirajapinnat.ForEach((obj) => {
                obj.PaivitaTila(ohjailusuunta);
            });
            // When jumping is not allowed, the jump interface gets no new state in this call.
            if(saa_hypata == true)
            {
                if (hyppykomponenttirajapinta != null)
                {
                    hyppykomponenttirajapinta.PaivitaTila(ohjailusuunta);
                }
            }
        }

        /// <summary>
        /// Turns the character horizontally toward a point when it faces the other way. Only the
        /// sign of the x offset matters: a point at x 5 with the character at x 2 gives +1. A zero
        /// offset leaves the facing unchanged.
        /// </summary>
        public void KaannaOhjattavaKohtiPositiota(Vector2 position)
        {
            float pistetulo = Vector2.Dot(Vector2.right, position - modified_gameobject.gameobject.transform.position.Convert_to_Vector2());
            int oikea_suunta;
            if (pistetulo > 0)
            {
                oikea_suunta = 1;
            }
            else if (pistetulo < 0)
            {
                oikea_suunta = -1;
            }
            else
            {
                return;
            }
            if (oikea_suunta != peliukkelin_liikkeen_hallitsija.ukkelin_suunta)
            {
                peliukkelin_liikkeen_hallitsija.KaannaUkkeli(oikea_suunta * Vector2.right);
            }
        }
    }

}
