// Stand-in for Unity's Animator: no clips run; it keeps its parameters and the state last played on each layer.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;

        /// <summary>
        /// Time in the state, in clip lengths (a placeholder clip lasts one second).
        /// </summary>
        public float normalizedTime { get; internal set; }

        public float length { get; internal set; }

        /// <summary>
        /// True for the state's name, or its name after the layer's ("Base Layer.Idle").
        /// </summary>
        public bool IsName(string name)
        {
            if (stateName == null || name == null)
            {
                return false;
            }
            return name == stateName || name.EndsWith("." + stateName);
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;

        Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        Dictionary<string, bool> m_Triggers = new Dictionary<string, bool>();
        // The state of each layer, by layer index.
        AnimatorStateInfo[] m_Layers = new AnimatorStateInfo[1];

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            // Layer -1 always means layer 0 here, unlike Unity, which plays the first state of
            // that name on any layer; unknown names are accepted without a warning.
            int index = layer < 0 ? 0 : layer;
            if (index >= m_Layers.Length)
            {
                System.Array.Resize(ref m_Layers, index + 1);
            }
            m_Layers[index] = new AnimatorStateInfo
            {
                stateName = stateName,
                normalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime,
                length = 1f
            };
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
        {
            // The transition duration is ignored, so the switch is instant.
            Play(stateName, layer, normalizedTimeOffset);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return layerIndex >= 0 && layerIndex < m_Layers.Length ? m_Layers[layerIndex] : default(AnimatorStateInfo);
        }

        /// <summary>
        /// No transition consumes the trigger here, so it stays set until ResetTrigger, unlike
        /// Unity.
        /// </summary>
        public void SetTrigger(string name) { m_Triggers[name] = true; }
        public void ResetTrigger(string name) { m_Triggers[name] = false; }
        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { return m_Bools.TryGetValue(name, out bool v) ? v : m_Triggers.TryGetValue(name, out v) && v; }
        public void SetInteger(string name, int value) { m_Ints[name] = value; }
        public int GetInteger(string name) { return m_Ints.TryGetValue(name, out int v) ? v : 0; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0f; }

        internal override void EngineUpdate()
        {
            for (int i = 0; i < m_Layers.Length; i++)
            {
                if (m_Layers[i].stateName != null)
                {
                    m_Layers[i].normalizedTime += Time.deltaTime * speed / m_Layers[i].length;
                }
            }
        }
    }
}
