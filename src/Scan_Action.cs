/*
 * Runs Basic_Action's timed progress and cooldown, but its do_action has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scan_Action : Basic_Action
{

    public override void do_action()
    {

    }

    void Awake()
    {
        parent_comp = transform.root.GetComponent<Player_Comp>();
        action_ongoing = false;
    }
}
