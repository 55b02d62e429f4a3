/*
 * On entering its state, sets the Animator float "cycleOffset" to a random value from 0 to max.
 */
using UnityEngine;

namespace GallaVex.BattleTrain
{
    public class randomStart : StateMachineBehaviour
    {
        public float max = 1f;
        


        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.SetFloat("cycleOffset", Random.Range(0f, max));

        }

        

    }
}
