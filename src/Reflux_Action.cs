/*
 * Moves half of the shield into strength using integer division. For example, shield 7 gives
 * strength +3 and leaves shield at 4; then attack_count drops by 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reflux_Action : Basic_Action
{

    public override void do_action()
    {
        parent_comp.change_values("strength", parent_comp.shield/2);
        parent_comp.change_values("shield", ((-parent_comp.shield)/2));

        parent_comp.attack_count -= 3;
    }

    void Awake()
    {
        parent_comp = transform.root.GetComponent<Player_Comp>();
        action_ongoing = false;
    }
}
