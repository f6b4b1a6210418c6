/*
 * Two detectors that the AI polls every frame. TargetinHavaitsija runs on two clocks: it searches
 * for the closest object on layerMask at one of two intervals, chosen by whether a target is held,
 * and it tests line of sight at its own interval. In frames between tests it returns the stored
 * state. A found target is written to the AI's Modified_GameObject and is not cleared here, so
 * losing sight of it turns the state to havainto_tehty rather than back to ei_havaintoa.
 * EsteenHavaitsija casts a ray ahead on each call and, when it hits something other than the
 * target, gives a point above the obstacle to head for.
 */
using UnityEngine;
using Ohjaus_2D;
using Peliukkeli_ohjaus;
using static Target_ohjaus.Prefab_and_instances;

namespace Artificial_Intelligence
{
    /// <summary>
    /// Picks the closest object within max_distance_to_target on layerMask as the target, and
    /// tells whether the character sees it: in front within the field of view, or behind.
    /// </summary>
    public class TargetinHavaitsija
    {
        // havainto_tehty: there was a target, and it is lost from sight
        public enum Havaintotila { ei_havaintoa, havainto_tehty, nakee, nakee_takana }

        public float max_distance_to_target;
        public float nakokentta_asteina;
        public LayerMask layerMask;
        public float hakuvali_kun_ei_targettia;
        public float hakuvali_kun_on_target;
        public float nakoyhteyden_testausvali;
        public Artificial_Intelligence_Handling tekoaly;

        /// <summary>
        /// Kept between tests, so Paivita returns the last result in frames without a test.
        /// </summary>
        public Havaintotila havaintotila = Havaintotila.ei_havaintoa;
        /// <summary>
        /// Both times start at 0, so the first Paivita searches and tests at once.
        /// </summary>
        float seuraava_hakuaika = 0f;
        float seuraava_testausaika = 0f;

        public TargetinHavaitsija(float p_max_distance_to_target, float p_nakokentta_asteina, LayerMask p_layerMask, float p_hakuvali_kun_ei_targettia, float p_hakuvali_kun_on_target, float p_nakoyhteyden_testausvali, Artificial_Intelligence_Handling p_tekoaly)
        {
            max_distance_to_target = p_max_distance_to_target;
            nakokentta_asteina = p_nakokentta_asteina;
            layerMask = p_layerMask;
            hakuvali_kun_ei_targettia = p_hakuvali_kun_ei_targettia;
            hakuvali_kun_on_target = p_hakuvali_kun_on_target;
            nakoyhteyden_testausvali = p_nakoyhteyden_testausvali;
            tekoaly = p_tekoaly;
        }

        public Havaintotila Paivita()
        {
            Modified_GameObject oma = tekoaly.this_Modified_GameObject;
            if (Time.time >= seuraava_hakuaika)
            {
                // The search runs before the test, so a target found now is tested in the same
                // frame.
                HaeTarget();
                // Example: with no target and hakuvali_kun_ei_targettia 0.2, a search at t = 0.02
                // sets the next one for t = 0.22.
                seuraava_hakuaika = Time.time + (oma.target_gameobject == null ? hakuvali_kun_ei_targettia : hakuvali_kun_on_target);
            }
            if (Time.time >= seuraava_testausaika)
            {
                TestaaNakoyhteys();
                seuraava_testausaika = Time.time + nakoyhteyden_testausvali;
            }
            return havaintotila;
        }

        // A search that finds nothing keeps the earlier target.
        public void HaeTarget()
        {
            Modified_GameObject oma = tekoaly.this_Modified_GameObject;
            Vector3 position = oma.gameobject.transform.position;
            GameObject lahin = null;
            foreach (Collider ehdokas in Physics.OverlapSphere(position, max_distance_to_target, layerMask))
            {
                // Skips the character itself. Only a strictly closer candidate replaces the
                // current one, so of two at equal distance the one listed first stays.
                if (ehdokas.gameObject != oma.gameobject && (lahin == null || Vector3.Distance(position, ehdokas.transform.position) < Vector3.Distance(position, lahin.transform.position)))
                    lahin = ehdokas.gameObject;
            }
            if (lahin != null)
                oma.target_gameobject = lahin;
        }

        public void TestaaNakoyhteys()
        {
            Modified_GameObject oma = tekoaly.this_Modified_GameObject;
            GameObject target = oma.target_gameobject;
            if (target == null)
            {
                havaintotila = Havaintotila.ei_havaintoa;
                return;
            }
            Vector3 position = oma.gameobject.transform.position;
            RaycastHit este;
            // Any collider between the two blocks the sight.
            bool nakyy = Vector3.Distance(position, target.transform.position) <= max_distance_to_target
                && (!Physics.Linecast(position, target.transform.position, out este) || este.collider.gameObject == target);
            if (nakyy)
            {
                Vector2 suunta = (target.transform.position - position).Convert_to_Vector2().normalized;
                // Only x and y count. The target is in front when the angle between the
                // character's right and the direction to the target is at most half the field of
                // view. With nakokentta_asteina 90 the limit is cos 45° ≈ 0.71, so a target 30°
                // off gives a dot of about 0.87 and the state nakee.
                if (Vector2.Dot(oma.gameobject.transform.right.Convert_to_Vector2().normalized, suunta) >= Mathf.Cos(nakokentta_asteina / 2 * Mathf.Deg2Rad))
                    havaintotila = Havaintotila.nakee;
                else
                    havaintotila = Havaintotila.nakee_takana;
            }
            else if (havaintotila != Havaintotila.ei_havaintoa)
                havaintotila = Havaintotila.havainto_tehty;
        }
    }

    /// <summary>
    /// Looks ahead of the character: a blocked way gives an alternative target over the obstacle.
    /// On the ground the character may jump.
    /// </summary>
    public class EsteenHavaitsija
    {
        public float havaintoetaisyys;
        public float havaintokorkeus;
        public float ylityskorkeus;
        public LayerMask layerMask;
        public Modified_GameObject modified_gameobject;
        public Peliukkelin_Liikkeen_Hallitsija peliukkelin_liikkeen_hallitsija;

        public Vector2 vaihtoehtoinen_kohde;
        public bool saa_hypata = false;

        public EsteenHavaitsija(float p_havaintoetaisyys, float p_havaintokorkeus, float p_ylityskorkeus, LayerMask p_layerMask, Modified_GameObject p_modified_gameobject, Peliukkelin_Liikkeen_Hallitsija p_peliukkelin_liikkeen_hallitsija)
        {
            havaintoetaisyys = p_havaintoetaisyys;
            havaintokorkeus = p_havaintokorkeus;
            ylityskorkeus = p_ylityskorkeus;
            layerMask = p_layerMask;
            modified_gameobject = p_modified_gameobject;
            peliukkelin_liikkeen_hallitsija = p_peliukkelin_liikkeen_hallitsija;
        }

        // true when the way ahead is blocked by something other than the target
        public bool Havaitse()
        {
            // Set before the ray is cast, so saa_hypata is current even when nothing is hit.
            saa_hypata = peliukkelin_liikkeen_hallitsija.IsGrounded2();
            RaycastHit este;
            // The ray starts havaintokorkeus above the centre (below it for negative values), runs
            // along ukkelin_suunta * Vector3.right and reaches havaintoetaisyys; hitting the
            // target itself counts as an open way.
            if (!Physics.Raycast(modified_gameobject.gameobject.transform.position + havaintokorkeus * Vector3.up, peliukkelin_liikkeen_hallitsija.ukkelin_suunta * Vector3.right, out este, havaintoetaisyys, layerMask)
                || este.collider.gameObject == modified_gameobject.target_gameobject)
                return false;
            // Example: with the centre at y 1, havaintokorkeus −0.8, ylityskorkeus 1.5 and the ray
            // pointing left, the box face at x −1.75 is hit at y 0.2, giving (−1.75, 1.7). On a
            // false return vaihtoehtoinen_kohde keeps the point from the last hit.
            vaihtoehtoinen_kohde = new Vector2(este.point.x, este.point.y + ylityskorkeus);
            return true;
        }
    }
}
