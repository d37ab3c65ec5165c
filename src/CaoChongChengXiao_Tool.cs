/*
 * Forces identity world rotation every frame, keeping this object unrotated whatever its parents
 * do.
 */
using UnityEngine;

public class CaoChongChengXiao_Tool : MonoBehaviour {

    void Update()
    {
        transform.rotation = Quaternion.identity;
    }
}
