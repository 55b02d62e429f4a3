/*
 * Animator state behaviour that writes true into the named bool parameter on every update frame
 * while its state is active.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class BoolStay : StateMachineBehaviour
    {

        [Header("Important: this boolean will be true during this State.")]
        public string Boolean;

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.SetBool(Boolean, true);

        }
    }
}
