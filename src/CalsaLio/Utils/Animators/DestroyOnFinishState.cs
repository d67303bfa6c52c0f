/*
 * State behaviour that destroys the whole GameObject holding the Animator when the state it is
 * attached to exits.
 */
using UnityEngine;

namespace CalsaLio.Utils.Animators
{
    public class DestroyOnFinishState : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Destroy(animator.gameObject);
        }
    }
}
