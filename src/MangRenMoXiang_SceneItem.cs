/*
 * Triggers an animation on the Player-tagged collider that enters this trigger. An "Eat" spot
 * always plays and turns the player to face it at the player's own height. Any other name plays
 * with a one-in-two chance, since Random.Range(0, 2) returns 0 or 1.
 */
using UnityEngine;

public class MangRenMoXiang_SceneItem : MonoBehaviour
{
    public string AnimaName;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (AnimaName == "Eat")
            {
                other.GetComponent<MangRenMoXiang_Move>().PlayAnimation(AnimaName);
                other.transform.LookAt(new Vector3(transform.position.x, other.transform.position.y, transform.position.z));
            }
            else
            {
                int roll = Random.Range(0, 2);

                if (roll == 0)
                {
                    other.GetComponent<MangRenMoXiang_Move>().PlayAnimation(AnimaName);
                }
            }
        }
    }
}
