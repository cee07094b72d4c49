/*
 * An empty Animator state behaviour that overrides no callbacks and so adds no behaviour.
 */
using UnityEngine;

public class ElevatorAnim : StateMachineBehaviour {

}
