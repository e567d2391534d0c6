/*
 * UI handlers: Return loads the "Boot2" scene, Escape quits, and Stop clears Simulation.isRun.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace Data
{
    public class ControlPanel1 : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        public void Return()
        {
            // LoadScene finishes on the next frame, so the log below still runs in the current
            // scene.
            SceneManager.LoadScene("Boot2");
            Debug.Log("退出");
        }
        public void Escape()
        {
            Application.Quit();
        }
        public void Stop()
        {
            Simulation.isRun = false;
        }
    }
}
