using UnityEngine;

using Target_ohjaus;

namespace Peliukkeli_ohjaus {
/// <summary>
/// Hands Direction to the animator's integer "Direction" (0 idle, 1 running, 3 in the air); the
/// jump sound is made when Direction turns to 3.
/// </summary>
public class Animator_ParametersHandling
{
  public Animator animator;
  public ForDestroyingInstantiated hyppyaani;

  public int Direction = 0;
  int edellinen_Direction = 0;



  public Animator_ParametersHandling(Animator p_animator, ForDestroyingInstantiated p_hyppyaani){
    animator = p_animator;
    hyppyaani = p_hyppyaani;
  }



  public void AsetaParametrit(){
    animator.SetInteger("Direction", Direction);
    if(Direction == 3 && edellinen_Direction != 3 && hyppyaani != null){
      hyppyaani.Instantiate(animator.transform);
    }
    edellinen_Direction = Direction;
  }
}
}
