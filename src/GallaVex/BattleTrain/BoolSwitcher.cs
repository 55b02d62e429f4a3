/*
 * Animator state behaviour that sets the named bool to true when its state is entered and back to
 * false when the state is exited.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class BoolSwitcher : StateMachineBehaviour
    {

        [Header("Important: this boolean will be true during this State.")]
        public string Boolean;
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.SetBool(Boolean, true);

        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.SetBool(Boolean, false);

        }
    }
}
