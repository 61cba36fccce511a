/*
 * Does nothing: Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Change_Scene : MonoBehaviour
{
    void Start()
    {

    }

    
    void Update()
    {

    }
}
