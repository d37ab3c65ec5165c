/*
 * Blends the particle systems under this object, an optional child light and the _EValue float of
 * the parent renderer's material between fly, hover, stop and fault looks. Start records the fly
 * values and derives hover ones with susp_per. changeEngineState sets targets and starts a blend,
 * which Update advances every frame and snaps once eTime seconds have passed. In fault state each
 * frame sets the values to the fly values times the next entry of a cycling multiplier table.
 * Scale must be called before the first Update to take effect.
 */
using UnityEngine;

public class EngineEffectController : MonoBehaviour {


    /// <summary>
    /// Values the generated fault table draws from; Random.Range with int arguments excludes its
    /// upper bound, so indices 0 to 2 are picked.
    /// </summary>
    float[] fRandom = { 0.2f,0.4f, 0.6f };

    public struct ChangeValue
    {
        public float flySize;               //飞行时的粒子大小
        public float flySpeed;              //飞行时的粒子速度

        public float suspSize;              //悬停时的粒子大小
        public float suspSpeed;             //悬停时的粒子速度

        public float currentSize;           //更改后的粒子大小
        public float currentSpeed;          //更改后的粒子速度

        public float targetSize;            //目标粒子大小
        public float targetSpeed;           //目标粒子速度

        /// <summary>
        /// 1 marks a system with a blend pending and 2 a settled one; Update sums the 2 written on
        /// finishing to detect the end of the blend.
        /// </summary>
        public int changeInt;             //判断该喷口是否改变了  1：改变  2：不改变
    }

    public enum e_state
    {
        e_fly,              //飞行
        e_susp,             //悬停
        e_stop,             //停车
        e_fault             //故障
    }

    /// <summary>
    /// Read only in Start to derive hover size, speed and light from the fly values; with 0.5, a
    /// start size of 2 gives a hover size of 1.
    /// </summary>
    public float susp_per = 0.5f;

    /// <summary>
    /// One entry per element of ees, at the same index.
    /// </summary>
    private ChangeValue[] sv;

    public e_state c_state;


    private ParticleSystem[] ees;

    /// <summary>
    /// sTime counts seconds since the blend began and eTime is its length; both return to 0 when
    /// the blend ends.
    /// </summary>
    private float sTime, eTime;                       //开始和结束时间（制作渐变）
    private bool isChange;

    /// <summary>
    /// Multipliers stepped through one per frame while in fault state.
    /// </summary>
    private float[] faultNum;

    private int faultIndex;

    private Light eLight;                            //光源
    private float flyLight;                          //飞行时光源强度
    private float suspLight;                         //悬停时光源强度
    private float targetLight;                       //目标光源强度
    private float currentLight;                       //更改后光源强度

    /// <summary>
    /// Set equal to the fly value in Start, so hovering leaves the emission unchanged.
    /// </summary>
    private float suspEmissionValue;                //悬浮时自发光的参数
    private float targetEmissionValue;              //目标自发光参数
    private float startEmissionValue;               //初始发光参数
    private Material mat;                           //发光材质

    private float currentEmissionValue;             //更改后的自发光参数

    /// <summary>
    /// Set by the first Update, which applies scale once.
    /// </summary>
    private bool hasScale;

    private float scale = 1f;

    float flyEmissionValue = 1.0f;

    void Start() {
        ees = transform.GetComponentsInChildren<ParticleSystem>();
        sv = new ChangeValue[ees.Length];
        for (int i = 0; i < ees.Length; i++) {
            sv[i].flySize = ees[i].startSize;
            sv[i].flySpeed = ees[i].startSpeed;
            sv[i].currentSize = ees[i].startSize;
            sv[i].currentSpeed = ees[i].startSpeed;
            sv[i].suspSize = ees[i].startSize * susp_per;
            sv[i].suspSpeed = ees[i].startSpeed * susp_per;
            sv[i].changeInt = 2;
        }

        // Because changeEngineState ignores a request for the current state, an early request for
        // e_fly does nothing.
        c_state = e_state.e_fly;

        eLight = transform.GetComponentInChildren<Light>();
        if (eLight != null)
        {
            flyLight = eLight.intensity;
            suspLight = flyLight * susp_per;
            currentLight = flyLight;
        }

        // Requires a parent with a Renderer; Renderer.material gives this renderer its own
        // material instance.
        mat = transform.parent.gameObject.GetComponent<Renderer>().material;
        if (mat != null) {
            flyEmissionValue = mat.GetFloat("_EValue");
            currentEmissionValue = flyEmissionValue;
            startEmissionValue = currentEmissionValue;
            suspEmissionValue = flyEmissionValue;
        }
    }

    // Update is called once per frame
    void Update()
    {
        int count = 0;

        if (isChange)
        {
            sTime += Time.deltaTime;

            if (eLight != null)
            {
                // currentLight is updated each frame, so the step shrinks as the gap closes. From
                // 4 to 2 with eTime 1 and 0.1 s frames, the intensity goes 3.8, 3.62 and so on,
                // and it reaches the target only through the snap below.
                eLight.intensity += (targetLight - currentLight) / eTime * Time.deltaTime;
                currentLight = eLight.intensity;
            }

            if (mat != null)
            {
                // Linear, because the gap is measured from startEmissionValue, which stays fixed
                // during the blend; 1 to 0 over 1 s moves 0.02 per 0.02 s frame.
                currentEmissionValue += (targetEmissionValue - startEmissionValue) / eTime * Time.deltaTime;
                mat.SetFloat("_EValue", currentEmissionValue);
            }
        }

        for (int i = 0; i < ees.Length; i++)
        {
            // Only systems flagged by changeEngineState blend, and fault never does, so in fault
            // count never reaches its goal and isChange stays set.
            if (isChange && sv[i].changeInt == 1 && c_state != e_state.e_fault)
            {
                // sv currentSize and currentSpeed stay fixed during the blend, so this is linear;
                // size 2 to 1 over 1 s drops 0.02 per 0.02 s frame.
                ees[i].startSize += (sv[i].targetSize - sv[i].currentSize) / eTime * Time.deltaTime;
                ees[i].startSpeed += (sv[i].targetSpeed - sv[i].currentSpeed) / eTime * Time.deltaTime;

                // The snap removes any overshoot or shortfall left by the last frame's step.
                if (sTime >= eTime)
                {
                    ees[i].startSize = sv[i].targetSize;
                    ees[i].startSpeed = sv[i].targetSpeed;
                    sv[i].currentSize = ees[i].startSize;
                    sv[i].currentSpeed = ees[i].startSpeed;
                    sv[i].changeInt = 2;
                    count += sv[i].changeInt;


                    // After reaching zero in stop, emission is turned off; changeEngineState turns
                    // it on again.
                    if (c_state == e_state.e_stop)
                    {
                        ParticleSystem.EmissionModule em = ees[i].emission;
                        em.enabled = false;
                    }

                    // Light and emission snap with the first finishing system, then again with the
                    // same values for each later one.
                    if (eLight != null)
                    {
                        eLight.intensity = targetLight;
                    }

                    if (mat != null)
                    {
                        mat.SetFloat("_EValue", targetEmissionValue);
                        currentEmissionValue = targetEmissionValue;
                        startEmissionValue = targetEmissionValue;
                    }
                }
            }

            if (c_state == e_state.e_fault)
            {
                ees[i].startSize = sv[i].flySize * faultNum[faultIndex];
                ees[i].startSpeed = sv[i].flySpeed * faultNum[faultIndex];
                sv[i].currentSize = ees[i].startSize;
                sv[i].currentSpeed = ees[i].startSpeed;

                if (eLight != null)
                {
                    eLight.intensity = flyLight * faultNum[faultIndex];
                }

                if (mat != null)
                {
                    mat.SetFloat("_EValue", flyEmissionValue * faultNum[faultIndex]);
                }
            }
        }

        if (c_state == e_state.e_fault)
        {
            // One table step per frame, so the flicker rate follows the frame rate.
            faultIndex++;
            if (faultIndex >= faultNum.Length)
            {
                faultIndex = 0;
            }
        }

        // All systems share sTime and eTime, so they finish in the same frame; with no systems,
        // count and the goal are both 0 and the blend ends on the first frame.
        if (count == sv.Length*2)
        {
            isChange = false;
            sTime = 0;
            eTime = 0;
        }


        // Sizes in sv are scaled so later blends keep the scale, but speeds are scaled only on the
        // live systems, so a later blend returns them to unscaled targets; scale 2 turns size 2
        // into 4.
        if (!hasScale) {

            hasScale = true ;

            for (int i = 0; i < sv.Length; i++) {
                sv[i].flySize = sv[i].flySize * scale;
                sv[i].currentSize = sv[i].currentSize * scale;
                sv[i].suspSize = sv[i].suspSize * scale;
                sv[i].targetSize = sv[i].targetSize * scale;
                
            }
            for (int i = 0; i < ees.Length; i++) {
                ees[i].startSize = ees[i].startSize * scale;
                ees[i].startSpeed = ees[i].startSpeed * scale;
               
            }
        }

    }


    /// <summary>
    /// Only enables or disables the light; intensity blending goes on while it is off.
    /// </summary>
    public void lightOnOff(bool b)
    {
        if (eLight != null)
        {
            eLight.enabled = b;
        }
    }


    /// <summary>
    /// 改变引擎的状态
    /// </summary>
    /// <param name="e">状态值（飞行，停机，悬停，故障）</param>
    /// <param name="t">完成状态转换需要的时间(变化时间时无效)</param>
    /// <param name="faultS">变化时间需要的乘数</param>
    public void changeEngineState(e_state e,float t = 1.0f,float[] faultS = null)
    {
        // A request for the current state is dropped along with its t and faultS, so a new fault
        // table can't be passed while already in fault.
        if (e == c_state)
        {
            return;
        }

        c_state = e;
        isChange = true;
        sTime = 0;
        // Restarts the emission blend from its present value, also mid-blend.
        startEmissionValue = currentEmissionValue;
        eTime = t;

        if (faultS != null)
        {
            // A passed array replaces the multipliers, from its first, and is kept for later faults.
            faultNum = faultS;
            faultIndex = 0;
        }

        // A table is generated only when none exists, and it is then reused for every later fault.
        if (e == e_state.e_fault && faultNum == null)
        {
            faultNum = new float[20];
            // Filled from the end so each entry is compared with its final successor. A draw equal
            // to the next entry becomes 0.8, so draws of 0.4 then 0.4 give 0.4 and 0.8, and
            // neighbouring entries always differ.
            for (int i = 19; i >= 0; i--)
            {
                faultNum[i] = fRandom[Random.Range(0, 3)];

                if (i != 19 && faultNum[i] == faultNum[i + 1])
                {
                    faultNum[i] = 0.8f;
                }
            }
        }

        // ees is null before Start, so an earlier call sets only the light and emission targets.
        if (ees != null)
        {
            for (int i = 0; i < ees.Length; i++)
            {
                ParticleSystem.EmissionModule em = ees[i].emission;
                em.enabled = true;
                sv[i].changeInt = 1;
                // A blend starts from where the particles stand, also when a previous one is still running.
                sv[i].currentSize = ees[i].startSize;
                sv[i].currentSpeed = ees[i].startSpeed;
                switch (c_state)
                {
                    case e_state.e_fly:
                        {
                            sv[i].targetSize = sv[i].flySize;
                            sv[i].targetSpeed = sv[i].flySpeed;
                            break;
                        }
                    case e_state.e_susp:
                        {
                            sv[i].targetSize = sv[i].suspSize;
                            sv[i].targetSpeed = sv[i].suspSpeed;
                            break;
                        }
                    case e_state.e_fault:
                        {
                            // Fault sets no particle targets; this eTime only scales the light and
                            // emission steps, which the per-frame fault values then overwrite.
                            eTime = 0.1f;
                            break;
                        }
                    case e_state.e_stop:
                        {
                            sv[i].targetSize = 0f;
                            sv[i].targetSpeed = 0f;
                            break;
                        }
                }
            }
        }

        // Fault has no case here, so the light and emission targets keep the previous state's
        // values.
        switch (c_state)
        {
            case e_state.e_fly:
                {
                    targetLight = flyLight;
                    targetEmissionValue = flyEmissionValue;
                    break;
                }
            case e_state.e_susp:
                {
                    targetLight = suspLight;
                    targetEmissionValue = suspEmissionValue;
                    break;
                }
            case e_state.e_stop:
                {
                    targetLight = 0.0f;
                    targetEmissionValue = 0.0f;
                    break;
                }
        }
    }



    /// <summary>
    /// Only stores the factor; Update applies it once on its first run, so later calls have no
    /// effect.
    /// </summary>
    public void Scale(float scalePara) {

        scale = scalePara;
    }

}
