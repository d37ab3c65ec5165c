/*
 * Drives the water material's _Distortion value. Setmaterial sets a new value, then eases it back
 * to zero, fast above 2 and slowly below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HouZiLaoYue_Item : Item
{
    public LPWAsset.LowPolyWaterScript lowPolyWaterScript;

    public float Value;

    private Material Material;

    protected override void Awake()
    {
        base.Awake();
        transform.eulerAngles = new Vector3(0.1f, 0, 0);
    }

    private void Start()
    {
        Material = lowPolyWaterScript.material;
        // Material is set here, so Setmaterial must not run before Start.
        Material.SetFloat("_Distortion", Value);
    }

    public void Setmaterial(float value)
    {
        // A new click restarts the easing from the new value instead of running two at once.
        StopAllCoroutines();
        StartCoroutine(SetValue(value));
    }

    private IEnumerator SetValue(float value)
    {
        Value = value;

        // Moves 0.03 per frame above 2 and 0.005 below. Starting from 5, that is 100 frames to
        // reach 2, then 400 more to reach 0.
        while (Value > 2)
        {
            Value = Mathf.MoveTowards(Value, 0, 0.03f);
            Material.SetFloat("_Distortion", Value);
            yield return null;
        }

        while (Value > 0)
        {
            Value = Mathf.MoveTowards(Value, 0, 0.005f);
            Material.SetFloat("_Distortion", Value);
            yield return null;
        }
    }
}
