/*
 * Moves the object forward in its own space at Speed units per second and deactivates it
 * DesTorytime seconds after each enable; the defaults give 5 × 20 = 100 units.
 */
using UnityEngine;

    //物体移动
    public class JueJu_Move:MonoBehaviour
    {
        public float Speed=5;//速度
        public float DesTorytime = 20; //销毁时间
        private void OnEnable()
        {
            Invoke("Hid", DesTorytime);
        }

        private void Update()
        {
            transform.Translate(Vector3.forward*Time.deltaTime*Speed);
        }

        //禁止物体 
        private void Hid()
        {
            gameObject.SetActive(false);
        }
    }
