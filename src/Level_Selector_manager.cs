using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level_Selector_manager : MonoBehaviour
{
    public int node_modifier = 0;
    public GameObject Easy1;
    public void modify_node()
    {
        // Reads the saved "node_modifier" key; with no key saved it falls back to 0, which leaves
        // Easy1 as it is.
        switch (PlayerPrefs.GetInt("node_modifier", 0))
        {
            case 0:
                break;
            case 1:
                // Only value 1 activates Easy1; any other saved value changes nothing.
                Easy1.SetActive(true);
                break;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        modify_node();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
