/*
 * When this trigger touches a collider tagged Wall, drops a splash object at its own position from
 * a small pool and plays the water sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class XiaoLiYu_Water : MonoBehaviour
{
    public GameObject water;
    List<GameObject> waters = new List<GameObject>();
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Wall"))
        {
            var go = GetWater();
            go.transform.position = transform.position;
            go.SetActive(true);
            GameManager.Instance.PlaySound(SoundTypeEnum.XiaoLiYu_Water);
        }
    }
    GameObject GetWater()
    {
        GameObject go = null;
        // Takes the last inactive instance in list order; an instance is reused only once it is
        // inactive in the hierarchy, otherwise a new one is made and kept.
        foreach (var item in waters)
        {
            if (item.activeInHierarchy == false)
            {
                go = item;
            }
        }

        if (go == null)
        {
            go = GameObject.Instantiate(water);
            waters.Add(go);
        }

        return go;
    }
}
