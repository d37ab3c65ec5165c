/*
 * Blends the start size and start speed of the particle systems on this object and its active
 * children between a recorded "fly" set and a "susp" set. Start stores the values present at
 * startup as the fly set and scales them by susp_per for the susp set. changeEngineState picks a
 * target and starts a timed blend. Update then moves each system a linear step per frame and snaps
 * to the target once the blend time has run out.
 */
using UnityEngine;

public class IslandEngineController : MonoBehaviour {

    /// <summary>
    /// Read only in Start; e.g. 0.5 turns start size 2 and speed 10 into susp values 1 and 5.
    /// </summary>
    public float susp_per = 0.5f;
    /// <summary>
    /// One entry per element of ees, at the same index.
    /// </summary>
    private ChangeValue[] sv;

    //参数转换状态
    private e_state c_state;

    private ParticleSystem[] ees;

    /// <summary>
    /// Seconds elapsed in the running blend.
    /// </summary>
    private float sTime;

    /// <summary>
    /// Length of the running blend, taken from the t argument of changeEngineState.
    /// </summary>
    private float eTime;

    private bool isChange;

    // Use this for initialization
    void Start()
    {
        ees = transform.GetComponentsInChildren<ParticleSystem>();
        sv = new ChangeValue[ees.Length];
        for(int i=0;i<ees.Length;i++)
        {
            sv[i].flySize = ees[i].startSize;
            sv[i].flySpeed = ees[i].startSpeed;

            sv[i].currentSize = ees[i].startSize;
            sv[i].currentSpeed = ees[i].startSpeed;

            sv[i].suspSize = ees[i].startSize * susp_per;
            sv[i].suspSpeed = ees[i].startSpeed * susp_per;

            // 2 marks an idle entry and 1 a blending one; Update only moves entries at 1.
            sv[i].changeInt = 2;

        }
        // Matches the values just recorded, so a request for e_fly before any other state returns
        // without blending.
        c_state = e_state.e_fly;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        int chicount = 0;
        if(isChange)
        {
            sTime += Time.deltaTime;
        }
        
        for(int i=0;i<ees.Length;i++)
        {
            if(isChange && sv[i].changeInt==1)
            {
                // The per-second rate is (target − value at blend start) / eTime, so the full
                // distance is covered in eTime seconds; e.g. size 2 to 1 with t=1 drops by 1 per
                // second.
                ees[i].startSize += (sv[i].targetSize - sv[i].currentSize) / eTime * Time.deltaTime;
                ees[i].startSpeed += (sv[i].targetSpeed - sv[i].currentSpeed) / eTime * Time.deltaTime;
                // The summed steps depend on frame timing, so the last frame sets the exact
                // target.
                if(sTime>=eTime)
                {
                    ees[i].startSize=sv[i].targetSize;
                    ees[i].startSpeed = sv[i].targetSpeed;
                    sv[i].currentSize = ees[i].startSize;
                    sv[i].currentSpeed = ees[i].startSpeed;
                    sv[i].changeInt = 2;
                    // Adds 2 for each system finishing this frame; all systems are armed together
                    // and share sTime, so they finish in the same frame.
                    chicount+= sv[i].changeInt;
                }
            }
        }

        // With no particle systems both sides are 0, so isChange is cleared every frame.
        if(chicount == sv.Length*2)
        {
            isChange = false;
            sTime = 0;
            eTime = 0;
        }
    }



    public void changeEngineState(e_state e, float t=1.0f)
    {
        // A request for the current state is ignored and does not restart a running blend.
        if (e == c_state)
        {
            return;
        }

        c_state = e;
        isChange = true;
        sTime = 0;
        eTime = t;
        for(int i=0;i<ees.Length;i++)
        {

            var em = ees[i].emission;
            em.enabled = true;

            sv[i].changeInt = 1;
            // A blend starts from where the particles stand, also when a previous one is still running.
            sv[i].currentSize = ees[i].startSize;
            sv[i].currentSpeed = ees[i].startSpeed;

            switch (c_state)
            {
                case IslandEngineController.e_state.e_fly:
                    sv[i].targetSize = sv[i].flySize;
                    sv[i].targetSpeed = sv[i].flySpeed;
                    break;
                case IslandEngineController.e_state.e_susp:
                    sv[i].targetSize = sv[i].suspSize;
                    sv[i].targetSpeed = sv[i].suspSpeed;
                    break;
                default:
                    break;
            }
        }
    }


    public enum e_state
    {
        e_fly=0,
        e_susp=1
    }
    public struct ChangeValue
    {
        public float flySize;
        public float flySpeed;
        public float suspSize;
        public float suspSpeed;

        public float currentSize;
        public float currentSpeed;


        public float targetSize;
        public float targetSpeed;

        public int changeInt;
    }
}
