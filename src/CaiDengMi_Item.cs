/*
 * One lantern riddle card whose MIDI child shows the question sprite on Front and the answer
 * sprite on Back. Awake caches both sprites and the starting rotation, then calls OnReset. OnReset
 * turns MIDI back and also puts the question sprite on Back. ShowAnswer restores the answer sprite
 * and uses DOTween to spin MIDI 180 degrees over one second.
 */
using UnityEngine;
using DG.Tweening;

public class CaiDengMi_Item : MonoBehaviour
{
    public ButtonType ItemType;
    private Transform MiDi;
    public SpriteRenderer Question;
    public SpriteRenderer Answer;
    private Sprite[] LanternRiddles = new Sprite[2];
    private Vector3 StartRotation;
    public string PicPath;

    private Vector3 Rotate = new Vector3(0, 180, 0);
    public Transform helperPos;
    private BoxCollider BoxCollider;

    void Awake()
    {
        // Awake runs once per component, so the prefix is added only once; PicPath is later passed
        // to the picture panel.
        PicPath = "Texture/" + PicPath;
        BoxCollider = GetComponentInChildren<BoxCollider>();
        MiDi = transform.Find("MIDI");
        helperPos = MiDi.GetChild(0);
        Question = MiDi.Find("Front").GetComponent<SpriteRenderer>();
        LanternRiddles[0] = Question.sprite;
        Answer = MiDi.Find("Back").GetComponent<SpriteRenderer>();
        LanternRiddles[1] = Answer.sprite;
        StartRotation = MiDi.localEulerAngles;
        OnReset();
    }

    public void Show(bool show)
    {
        OnReset();
        gameObject.SetActive(show);
        BoxCollider.enabled = show;
    }

    public void ShowAnswer()
    {
        GameManager.Instance.PlaySongSound(true, new SoundTypeEnum[] { (SoundTypeEnum)((int)ItemType + 11306) });
        GameManager.Instance.PlaySound(SoundTypeEnum.CaiDengMi_Show);
        BoxCollider.enabled = false;
        Answer.sprite = LanternRiddles[1];
        MiDi.DOLocalRotate(Rotate, 1);
    }

    public void OnReset()
    {
        MiDi.localEulerAngles = StartRotation;
        Answer.sprite = LanternRiddles[0];
    }

}
