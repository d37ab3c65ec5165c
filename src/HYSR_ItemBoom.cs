using UnityEngine;

public class HYSR_ItemBoom : MonoBehaviour
{
    public void ShowEffect(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(true);
        // Cancelling first means a repeated explosion always gets a full 2 seconds before hiding.
        CancelInvoke("Eixt");
        GameManager.Instance.PlaySound(SoundTypeEnum.HYSR_Boom);
        Invoke("Eixt", 2f);
    }

    public void Eixt()
    {
        gameObject.SetActive(false);
    }
}
