/*
 * Boot2Scene loads the scene named "Boot2".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BottleStand : MonoBehaviour
{
    public void Boot2Scene()
    {
        SceneManager.LoadScene("Boot2");
    }
}
