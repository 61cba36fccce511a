/*
 * Lowers the target's strength by 3, not below 0, and subtracts 3 from the owner's attack_count.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mask_Action : Basic_Action
{
    public int mask_hp;
    public override void do_action()
    {
        parent_comp.target.change_values("strength", -3);
        parent_comp.attack_count -= 3;
    }

    void Awake()
    {
        parent_comp = transform.root.GetComponent<Player_Comp>();
        action_ongoing = false;
    }
}
