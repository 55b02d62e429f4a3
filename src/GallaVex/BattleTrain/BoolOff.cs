/*
 * Animator state behaviour that writes false into the named bool parameter on every update frame
 * while its state is active.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class BoolOff : StateMachineBehaviour
    {

        [Header("Important: this boolean will be false during this State.")]
        public string Boolean;

        
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.SetBool(Boolean, false);

        }
    }

}
