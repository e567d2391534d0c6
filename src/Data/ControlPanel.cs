/*
 * UI handlers that clear Simulation.isRun; Escape then also quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace Data
{
    public class ControlPanel : MonoBehaviour
    {
        public void Stop()
        {
            Simulation.isRun = false;
        }
        public void Escape()
        {
            Simulation.isRun = false;
            Application.Quit();
        }
    }
}
