/*
 * OnStartGame loads the "Boot2" scene; Start does nothing.
 */
using UnityEngine.SceneManagement;
using UnityEngine;



public class Loginscript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
		
	}
	
    public void OnStartGame()
    {
        SceneManager.LoadScene("Boot2");
    }
}
