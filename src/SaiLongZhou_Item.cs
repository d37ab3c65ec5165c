/*
 * Moves a boat in the race. While its type is Type2Button, it keeps picking a random x within
 * Range of its start and moves toward it at speed per second, picking again once within one unit.
 * GameOver raises the speed to OverSpeed and, for Type2Button, sends the boat to x 50 or -50,
 * where it stops within one unit. It also passes Win or Lose to each rower. Showing resets the
 * boat and its rowers, then starts the Move animation after a random delay of up to two seconds.
 */
using UnityEngine;

public class SaiLongZhou_Item : Item
{
    private Vector3 startPos;
    private Vector3 MovePos;
    //默认移动速度；超出后速度
    public float Range;

    float speed;

    public float MoveSpeed;
    public float OverSpeed;

    float min, max;

    public SaiLongZhou_People[] People;

    private bool gameOver;

    protected override void Awake()
    {
        base.Awake();
        startPos = transform.position;
        MovePos = transform.position;

        // The bounds are fixed from the Awake position; for example, x 0 with Range 3 gives
        // targets from -3 to 3.
        min = MovePos.x - Range;
        max = MovePos.x + Range;
        speed = MoveSpeed;
    }


    void Update()
    {
        if (ButtonType == ButtonType.Type2Button)
        {
            Move();
        }
    }

    private void Move()
    {
        if (Vector3.Distance(transform.position , MovePos) <= 1)
        {
            if(gameOver)
                return;

            RandomPos();
        }
        transform.position = Vector3.MoveTowards(transform.position, MovePos, speed * Time.deltaTime);
    }

    private void RandomPos()
    {
        MovePos.x = Random.Range(min, max);
    }

    protected override void OnShow(bool show)
    {
        if (show)
        {
            OnReset();
            gameObject.SetActive(show);
            for (int i = 0; i < People.Length; i++)
            {
                People[i].OnGameOver("Reset");
            }

            Invoke("PlatAnimator", Random.Range(0, 2f));
        }
        else
        {
            CancelInvoke();
        }
    }

    private void PlatAnimator()
    {
        Animator.SetTrigger("Move");
    }

    public override void OnReset()
    {
        CancelInvoke();
        transform.position = startPos;
        RandomPos();

        gameOver = false;
        speed = MoveSpeed;
    }

    public void GameOver(bool win)
    {
        gameOver = true;
        speed = OverSpeed;
        if (ButtonType == ButtonType.Type2Button)
        {
            MovePos.x = win ? 50 : -50;
        }

        var key = win ? "Win" : "Lose";
        for (int i = 0; i < People.Length; i++)
        {
            People[i].OnGameOver(key);
        }
    }
}
