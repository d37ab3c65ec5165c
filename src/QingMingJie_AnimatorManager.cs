/*
 * Runs two independent timers for background animation. Every time seconds the man's attack
 * trigger fires, and the boy's follows 2.5 seconds later. The ox cry fires whenever NiuJiaTime
 * runs out, then waits a random span between the min and max before the next one.
 */
using UnityEngine;

/// <summary>
/// 清明节
/// </summary>
public class QingMingJie_AnimatorManager : MonoBehaviour
{
    public float time;

    private float timer;

    public Animator Man;
    public Animator Boy;
    public Animator niu;

    // Use this for initialization
    void Start()
    {
        // Starting timer at time makes the man act on the first frame instead of after one full
        // period.
        timer = time;
    }

    public float MinNiuJiaTime;
    public float MaxNiuJiaTime;
    public float NiuJiaTime;
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        NiuJiaTime -= Time.deltaTime;

        if (timer >= time)
        {
            timer = 0;
            PlayMan();
        }

        if (NiuJiaTime <= 0)
        {
            PlayNiu();
            NiuJiaTime = Random.Range(MinNiuJiaTime, MaxNiuJiaTime);
        }
    }

    private void PlayMan()
    {
        Man.SetTrigger("Atk");
        Invoke("PlayBoy", 2.5f);
    }

    private void PlayBoy()
    {
        Boy.SetTrigger("Atk");
    }

    private void PlayNiu()
    {
        niu.SetTrigger("jiao");

        GameManager.Instance.PlaySound(SoundTypeEnum.QingMingJie_Mue);
    }
}
