/*
 * Launches a randomly chosen item from the launch point Pos toward a screen position. One second
 * after StartGame it launches toward the screen centre, and each later click launches toward the
 * pointer. The item comes from the manager's pool and flies to its target by itself.
 */
using System.Collections;
using UnityEngine;

public class FangYanHua_Controller : MonoBehaviour
{
    public string[] itemtype;
    public Vector3 Pos = new Vector3(0, 20, -20);

    public void StartGame(FangYanHua_ItemManager itemManager)
    {
        StartCoroutine(GameStart(itemManager));
    }

    private IEnumerator GameStart(FangYanHua_ItemManager itemManager)
    {
        yield return new WaitForSeconds(1f);
        CreateGameobjct(itemManager, new Vector2(Screen.width*0.5f,Screen.height*0.5f));
    }

    public void CreateGameobjct(FangYanHua_ItemManager itemManager, Vector2 touchPos)
    {
        // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
        // be picked. An empty itemtype array makes the index 0 and throws.
        string type = itemtype[Random.Range(0, itemtype.Length)];

        GameObject go = itemManager.GetItem(type);

        go.transform.position = Pos;

        // Keeps the screen x and y, at the depth of the launch point in front of the camera.
        Vector3 targetpos = new Vector3(touchPos.x, touchPos.y, GameManager.Instance.d3Camera.WorldToScreenPoint(Pos).z);
        GameManager.Instance.PlaySound(SoundTypeEnum.FangYanHua_Show, AudioType.UI);
        go.GetComponent<FangYanHua_Item>().OnCreate(itemManager, type, targetpos);
    }
}
