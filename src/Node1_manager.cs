using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Node1_manager : MonoBehaviour
{
    public int node1_modifier = 0;

    public void change_node1(int node1_modifier)
    {

        switch (node1_modifier)
        {
            case 0:
                break;
            case 1:
                break;
        }

    }

    /// <summary>
    /// The argument is ignored: this always stores 1 under "node_modifier", which
    /// Level_Selector_manager reads to show Easy1.
    /// </summary>
    public void save_data(int node_modifier)
    {
        PlayerPrefs.SetInt("node_modifier", 1);
    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
