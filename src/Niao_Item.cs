/*
 * A bird that flies off when clicked and returns after five seconds. Awake records its pose, finds
 * its click marker and stores its children as idle models. ChangeType hides the idle models, shows
 * the flight model and moves the bird to (0, 100, 0); ResetAnimator later restores the pose and
 * models. Showing the bird also plays its narration and a looping flight sound, which hiding
 * stops.
 */
using UnityEngine;

public class Niao_Item : Item
{
    public int SoundId;
    public int FlySound;
    private AudioSource Loop;
    private Vector3 StartPos;
    public Vector3 FlyPos;
    private Vector3 StartRotate;
    public Vector3 FlyRotate;

    public GameObject FlyModle;
    private GameObject[] IdleModle;
    private Niao_ClikcItem ClickItem;
    protected override void Awake()
    {
        base.Awake();
        StartPos = transform.position;
        StartRotate = transform.eulerAngles;
        ClickItem = GetComponentInChildren<Niao_ClikcItem>();
        IdleModle = new GameObject[2];
        for (int i = 0,Count = transform.childCount; i < Count; i++)
        {
            IdleModle[i] = transform.GetChild(i).gameObject;

        }
        
    }

    private void Start()
    {  
        FlyModle.SetActive(false);
    }

    /// <summary>
    /// The type argument is not read; every call starts the same flight.
    /// </summary>
    public override void ChangeType(AnimatorType type)
    {
        for (int i = 0; i < IdleModle.Length; i++)
        {
            IdleModle[i].SetActive(false);
        }

        Invoke("ResetAnimator", 5);
        // The click marker under the bird repins itself to its start pose each frame.
        transform.position= new Vector3(0,100,0);
        FlyModle.SetActive(true);
    }

    private void ResetAnimator()
    {
        for (int i = 0; i < IdleModle.Length; i++)
        {
            IdleModle[i].SetActive(true);
        }
        transform.position = StartPos;

        transform.eulerAngles = StartRotate;
        FlyModle.SetActive(false);
    }
    protected override void OnShow(bool show)
    {
        
        ClickItem.Show(show);
        if (show)
        {
            // A SoundId or FlySound of 0 means no sound.
            if (SoundId != 0)
            {
                GameManager.Instance.PlaySound((SoundTypeEnum)SoundId, AudioType.UI, false, 1f);
            }

            if (FlySound != 0)
            {
                // The loop source is kept so that hiding the bird can stop it.
                Loop = GameManager.Instance.PlaySound((SoundTypeEnum)FlySound, AudioType.Loop, false, 1f);
            }
            
            // Only the rotation is restored here; ResetAnimator restores the position.
            transform.eulerAngles = StartRotate;
        }
        else
        {
            if (Loop)
            {
                Loop.Stop();
            }
        }
       

        
    }
}
