/*
 * On Start, activates Node1 subnodes up to the index stored by GameController.win_condition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level_selector_manager : MonoBehaviour
{
    public GameObject[] Node1_subnodes = new GameObject[4];

    public void node1_unlocker(int unlocked)
    {
        // The bound is inclusive, so 0 activates one subnode, and the value must stay below the
        // length of Node1_subnodes.
        for (int i=0; i<= unlocked;i++)
        {
            Node1_subnodes[i].SetActive(true);
            
        }
    }

    void Start()
    {
        node1_unlocker(GameController.node1_subnode_unlocked);
        print("node1_subnode_unlocked=" + GameController.node1_subnode_unlocked);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
