/*
 * Serves two roles, chosen by ButtonType. One is a walker that a NavMeshAgent steers through the
 * Pos points, one press at a time. The other is a road whose shader _End value grows from 0 to 1.
 * On each arrival the walker shows that stop's picture, and at the last point it invokes
 * GameManager's Callback. OnReset returns each role to its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class SiChouZhiLu_Item : Item
{
    private NavMeshAgent NavMeshAgent;

    public Transform[] Pos;

    private Vector3 startPos;
    private Quaternion startRotate;

    public Renderer RoadRender;

    public bool Walk = false;

    Coroutine move;
    Coroutine drawRoad;

    protected override void Awake()
    {
        base.Awake();
        NavMeshAgent = GetComponent<NavMeshAgent>();
        // The road object may have no agent, so Awake checks for it, but MovePos and the
        // Type1Button reset both need one.
        if (NavMeshAgent)
        {
            NavMeshAgent.isStopped = false;
        }
        startPos = transform.position;
        startRotate = transform.rotation;
    }

    public void MovePos(int index)
    {
        // An index past the last point is ignored, which lets the manager keep counting presses.
        if (index > Pos.Length - 1)
        {
            return;
        }
        MoveTarget(index);
    }

    private void MoveTarget(int index)
    {
        Vector3 targetPos = Pos[index].position;
        NavMeshAgent.enabled = true;
        if (NavMeshAgent.SetDestination(targetPos))
        {
            move = StartCoroutine(Move(index));
        }
    }

    IEnumerator Move(int index)
    {
        NavMeshAgent.isStopped = false;
        Walk = true;
        Animator.SetBool("Walk", Walk);
        GameManager.Instance.PlaySound(SoundTypeEnum.SiChouZhiLu_Walk, AudioType.Loop, false);
        // The short wait gives the agent time to start on its path before the distance is polled.
        // The walker counts as arrived once less than 2 units remain.
        yield return new WaitForSeconds(0.1f);
        while (NavMeshAgent.remainingDistance >= 2)
        {
            yield return null;
        }
        OnArriveTarget(index);
    }

    private void OnArriveTarget(int index)
    {
        Walk = false;
        GameManager.Instance.StopAudio(AudioType.Loop);
        Animator.SetBool("Walk", Walk);
        // Callback needs a subscriber; SiChouZhiLuPlane adds the one that enables the road button.
        if (index >= Pos.Length - 1 && GameManager.Instance)
        {
            GameManager.Instance.Callback();
        }
        string name = string.Empty;
        // Indices 0 to 3 each name a picture under Texture/; any other index hides the picture
        // panel.
        switch (index)
        {
            case 0:
                name = "jiuquan";
                break;
            case 1:
                name = "loulan";
                break;
            case 2:
                name = "conglin";
                break;
            case 3:
                name = "dunhuang";
                break;
        }
        if (!string.IsNullOrEmpty(name))
        {
            GameManager.Instance.ShowPicPlane("Texture/" + name);
        }
        else
        {
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }
    }

    public override void OnReset()
    {
        if (ButtonType == ButtonType.Type1Button)
        {
            if (move != null) StopCoroutine(move);
            // isStopped is only set while the agent is enabled. The agent is then disabled, so
            // that moving the transform back to its start is not overridden by it.
            if (NavMeshAgent.enabled)
            {
                NavMeshAgent.isStopped = true;
            }
            NavMeshAgent.enabled = false;
            transform.position = startPos;
            transform.rotation = startRotate;
            Walk = false;
            GameManager.Instance.StopAudio(AudioType.Loop);
            Animator.SetBool("Walk", Walk);
        }
        else if (ButtonType == ButtonType.Type2Button && drawRoad != null)
        {
            StopCoroutine(drawRoad);
            RoadRender.material.SetFloat("_End", 0);
        }
    }

    public void SetRoadLine()
    {
        if (drawRoad != null) StopCoroutine(drawRoad);
        drawRoad = StartCoroutine(FillAmountChangeCoroutine());
    }

    IEnumerator FillAmountChangeCoroutine()
    {
        float currentValue = 0;
        float maxValue = 1;
        float deltaValue = 0.02f;
        // 1 / 0.02 gives 50 steps of 0.05 s, so the road fills in about 2.5 s. The clamp keeps
        // float rounding from passing 1.
        int loopTime = Mathf.RoundToInt(maxValue / deltaValue);
        for (int i = 0; i < loopTime; i++)
        {
            currentValue += deltaValue;
            if (currentValue > maxValue)
            {
                currentValue = maxValue;
            }
            RoadRender.material.SetFloat("_End", currentValue);
            yield return new WaitForSeconds(0.05f);
        }
    }
}
