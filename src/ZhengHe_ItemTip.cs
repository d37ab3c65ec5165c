/*
 * Label that InitTarget places over a 3D world point. It converts the point through GameManager's
 * d3Camera to screen space and then through UICamera back to world space. PlayAlpha switches the
 * animator between Alpha and AlphaIdle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhengHe_ItemTip : MonoBehaviour
{
    public Camera UICamera;

    public ButtonType ButtonType;

    private Animator Animator;

    private Text TaegetName;

    private void Start()
    {
        Animator = GetComponent<Animator>();
    }

    public void InitTarget(Vector3 targetWorldPos, string name)
    {
        if (UICamera == null)
        {
            UICamera = GetComponentInParent<Camera>();
        }

        if (TaegetName == null)
        {
            TaegetName = transform.Find("Name").GetComponent<Text>();
        }


        TaegetName.text = name;

        Vector3 screenPos = GameManager.Instance.d3Camera.WorldToScreenPoint(targetWorldPos);


        Vector3 pos = UICamera.ScreenToWorldPoint(screenPos);
        // Zeroing z pins the tip to world z 0, whatever depth the conversion gave.
        pos.z = 0;
        transform.position = pos;
    }


    public void PlayAlpha(bool play)
    {
        string state = play ? "Alpha" : "AlphaIdle";

        Animator.Play(state);
    }

}
