/*
 * Makes an object wander around a fixed centre. Each frame it turns toward and moves to a random
 * point on the XZ plane within MoveDis of the centre. Once it is within 0.1 units of that point,
 * it picks a new one.
 */
using UnityEngine;

public class ShuiMoXiaHe_Fish : MonoBehaviour
{
    public Vector3 MovePos;
    public Transform CenterTrans;

    public float MoveDis = 4f;
    public float RotateSpeed = 0.1f;
    public float MoveSpeed = 0.1f;
    private Vector3 Center;
    // Start is called before the first frame update
    void Start()
    {
        // The centre is read once, so moving CenterTrans later does not move the wandering area.
        Center = CenterTrans.position;
        MovePos = SetPos();
        MovePos.y = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void Move()
    {
        if (Vector3.Distance(transform.position, Center + MovePos) > 0.1f)
        {
            Vector3 dir = Center + MovePos - transform.position;
            if (dir != Vector3.zero)
            {
                Quaternion rotation = Quaternion.LookRotation(dir);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, RotateSpeed * Time.deltaTime);
            }
            transform.position = Vector3.MoveTowards(transform.position, Center + MovePos, MoveSpeed * Time.deltaTime);
        }
        else
        {
            SetPos();
        }
    }

    private Vector3 SetPos()
    {
        MovePos.x = Random.Range(-MoveDis, MoveDis);
        MovePos.z = Random.Range(-MoveDis, MoveDis);

        // Points drawn inside the square but outside the circle are drawn again. With MoveDis 4,
        // the point (3, 3) lies 4.24 away and is redrawn.
        while (Vector3.Distance(Center, Center + MovePos) > MoveDis)
        {
            MovePos.x = Random.Range(-MoveDis, MoveDis);
            MovePos.z = Random.Range(-MoveDis, MoveDis);
        }

        return MovePos;
    }
}
