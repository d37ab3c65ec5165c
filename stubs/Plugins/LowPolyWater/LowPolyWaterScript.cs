// Stand-in for LowPolyWater's LowPolyWaterScript: holds the water's material.
using UnityEngine;

namespace LPWAsset
{
    public class LowPolyWaterScript : MonoBehaviour
    {
        public Material material;
    }
}
