/*
 * Animates a piece that changes its texture with each button and can walk to a point and back.
 * Awake records the start position and rotation, and OnReset restores them along with texture 0.
 * MovePos moves in x and y only, triggers "Wolk", waits 3 seconds, and returns. It calls
 * CallbackBool with false at the start and true at the end. IsMove blocks a second move until the
 * first has come back. CreateItem reports the requested point through CallBackObj.
 */
using System.Collections;
using UnityEngine;

public class ZhongGuoYing_Item : MonoBehaviour
{
    public Texture2D[] texture2Ds;
    public Renderer Renderer;
    private Vector3 Startpos;
    private Quaternion Quaternion;
    private Animator Animator;
    private Vector3 ItemPos;
    /// <summary>
    /// True from the MovePos call until the piece is back at its start. Later MovePos calls are
    /// ignored while it is set.
    /// </summary>
    bool IsMove;

    private void Awake()
    {
        Quaternion = transform.rotation;
        Startpos= transform.position;
        Animator = GetComponentInChildren<Animator>();
    }

    private void Start()
    {
        OnReset();
    }

    public void SetTexture(ButtonType buttonType)
    {
        if (buttonType != ButtonType.None)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.ZhongGuoYing_Change);
            // The texture is picked by the button's enum value. Index 0 is the one OnReset puts
            // back.
            Renderer.material.mainTexture = texture2Ds[(int)buttonType];
            Animator.SetTrigger("Idle");
        }
    }

    public void MovePos(Vector3 pos)
    {
        if (!IsMove)
        {
            GameManager.Instance.CallbackBool(false);
            // The requested point is stored before z is replaced, so CreateItem reports it exactly
            // as it was given.
            ItemPos = pos;
            // The piece keeps its own depth and moves only in x and y.
            pos.z = transform.position.z;
            IsMove = true;
            StartCoroutine(move(pos));
        }
    }

    IEnumerator move(Vector3 pos)
    {
        IsMove = true;
        while (Vector3.Distance(transform.position, pos) > 0.01f)
        {
            // Moves 0.1 units per frame, so a distance of 2 takes about 20 frames.
            transform.position = Vector3.MoveTowards(transform.position, pos, 0.1f);
            yield return null;
        }
        Animator.SetTrigger("Wolk");
        yield return new WaitForSeconds(3f);
        while (Vector3.Distance(transform.position, Startpos) > 0.01f)
        {
            transform.position = Vector3.MoveTowards(transform.position, Startpos, 0.1f);
            yield return null;
        }
        IsMove = false;    
        GameManager.Instance.CallbackBool(true);
    }

    public void OnReset()
    {
        transform.rotation = Quaternion;
        transform.position = Startpos;
        Renderer.material.mainTexture = texture2Ds[0];
        // Stopping coroutines here cuts a move short without calling CallbackBool(true).
        StopAllCoroutines();
        IsMove = false;
        Animator.SetTrigger("Reset");
    }

    public void CreateItem()
    {
        GameManager.Instance.CallBackObj(ItemPos);
    }
}
