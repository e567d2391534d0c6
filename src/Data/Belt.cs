/*
 * Sets the belt Animator's speed and parameters: Slow sets Run to true at speed 0.3, Normal fires
 * Trigger at speed 2, and Stop sets Run to false at speed 0. Keys test these: A acts once per
 * press, S acts every frame while held, and D zeroes the speed but leaves Run unchanged.
 */
using UnityEngine;
namespace Data
{
    public class Belt : MonoBehaviour
    {
        private Animator belt;
        // Use this for initialization
        void Start()
        {
            // Assigned in Start, so Slow, Stop and Normal need Start to have run first.
            belt = gameObject.GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                Debug.Log("按下A");
                Slow();
            }
            if (Input.GetKey(KeyCode.S))
            {
                Debug.Log("按下S");
                Normal();
            }
            if (Input.GetKey(KeyCode.D))
            {
                belt.speed = 0;
            }
        }
        public void Slow()
        {
            belt.SetBool("Run", true);
            belt.speed = 0.3f;
            Debug.Log("慢速运行");
        }
        public void Stop()
        {
            belt.SetBool("Run", false);
            belt.speed = 0;
            Debug.Log("传送带停止");
        }
        public void Normal()
        {
            belt.SetTrigger("Trigger");
            belt.speed = 2f;
            Debug.Log("快速运行");
        }
    }
}
