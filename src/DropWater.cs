/*
 * Animates one droplet object, advanced by DoFixUpdate ticks. It grows from the begin scale to the
 * end scale over createTime. From createTime onward it falls under constant acceleration. After
 * createTime plus keepScaleTime it shrinks to zero over dropTotalTime, and then it is hidden. Init
 * binds the object and must come first; ResetData restarts every timer so the same object can be
 * reused.
 */
using UnityEngine;

public class DropWater
{
	//立即缩放时间
	float mCreateTime;
	//保持缩放状态
	float mKeepScaleTime;
	//渐变开始的缩放大小
	float mCreateBeginScale;
	//渐变结束的缩放大小
	float mCreateEndScale;

	//下落加速度
	float mAcc;
	//下落总时间
	float mDropTotalTime;

	//物体
	GameObject mObj;

	//当前时间
	float mCurTime;
	//当前速度
	float mVelocity;
	//总时限
	float mTotalTime;

	public bool IsVisible
	{
		get { return mObj.activeInHierarchy; }
	}
	public bool DropFinish
	{
		// True once the create, keep and drop phases have all elapsed.
		get { return mCurTime >= mTotalTime; }
	}
	public Vector3 Pos
	{
		get { return mObj.transform.position; }
		set { mObj.transform.position = value; }
	}

	public void Init(float createTime, float keepScaleTime, float createBeginScale, float createEndScale, float acc, float dropTotalTime, GameObject obj)
	{
		mObj = obj;
		ResetData(createTime, keepScaleTime, createBeginScale, createEndScale, acc, dropTotalTime);
	}

	public void ResetData(float createTime, float keepScaleTime, float createBeginScale, float createEndScale, float acc, float dropTotalTime)
	{
		mCreateTime = createTime;
		mKeepScaleTime = keepScaleTime;
		mCreateBeginScale = createBeginScale;
		mCreateEndScale = createEndScale;
		mAcc = acc;
		mDropTotalTime = dropTotalTime;

		mCurTime = 0;
		mVelocity = 0;
		// Example: createTime 0.2, keepScaleTime 0.3 and dropTotalTime 1 give a total of 1.5
		// seconds.
		mTotalTime = createTime + dropTotalTime + keepScaleTime;

		SetObjScale(createBeginScale);
		SetVisible(true);
	}

	public void DoFixUpdate(float fTick)
	{
		// Falling continues through the keep phase, because the drop check only requires
		// createTime to have passed.
		mCurTime += fTick;
		//下落
		if (mCurTime >= mCreateTime)
			DoDrop(fTick);
		//缩小
		if (mCurTime >= mCreateTime + mKeepScaleTime)
			DoScale(false);
		else if (mCurTime <= mCreateTime)//增长
			DoScale(true);

		// The object is only hidden, and ResetData can reuse it.
		if (mCurTime >= mTotalTime)
			SetVisible(false);
	}

	public void DoDestroy()
	{
		
		GameObject.DestroyObject(mObj);
	}

	public void SetVisible(bool visible)
	{
		mObj.SetActive(visible);
	}

	void DoDrop(float fTick)
	{
		// Displacement over one tick is v·t + ½·a·t², added to y, so a negative acc moves the
		// object down; the velocity is updated after the move.
		float dis = mVelocity * fTick + 0.5f * mAcc * fTick * fTick;
		Pos = new Vector3(Pos.x, Pos.y + dis, Pos.z);
		mVelocity += mAcc * fTick;
	}

	void DoScale(bool inCreateState)
	{
		// While shrinking, the scale goes from the end scale toward zero. Example: end scale 1,
		// dropTotalTime 1, and 0.5 s into the shrink gives a fraction of 0.5 and a scale of 0.5.
		float diff = inCreateState ? mCreateEndScale - mCreateBeginScale : -mCreateEndScale;
		float startScale = inCreateState ? mCreateBeginScale : mCreateEndScale;
		// This is the fraction of the current phase that has elapsed: the create phase while
		// growing, the drop phase while shrinking.
		float diffTime = inCreateState ? mCurTime / mCreateTime : (mCurTime - mCreateTime - mKeepScaleTime) / mDropTotalTime;
		float curScaleDiff = diffTime * diff;
		SetObjScale(startScale + curScaleDiff);
	}

	void SetObjScale(float value)
	{
		mObj.transform.localScale = new Vector3(value, value, value);
	}
}
