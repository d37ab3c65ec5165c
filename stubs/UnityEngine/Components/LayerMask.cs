// Stand-in for Unity's LayerMask: the layer names are Unity's built-in ones, the project's layers that lesson code names, and any the host adds.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 },
            { "TransparentFX", 1 },
            { "Ignore Raycast", 2 },
            { "Water", 4 },
            { "UI", 5 },
            // The project's layers that lesson code names (ARCameraIgnore as in LayerMaskEnum).
            { "ARCameraIgnore", 8 },
            { "Drag", 10 }
        };

        int m_Mask;

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.m_Mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            return new LayerMask { m_Mask = intVal };
        }

        /// <summary>
        /// The layer's index, or -1 for an unknown name.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            return layerName != null && s_Layers.TryGetValue(layerName, out int layer) ? layer : -1;
        }

        public static string LayerToName(int layer)
        {
            foreach (KeyValuePair<string, int> pair in s_Layers)
            {
                if (pair.Value == layer)
                {
                    return pair.Key;
                }
            }
            return string.Empty;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }

        /// <summary>
        /// Names a user layer (the project's settings, which the host supplies).
        /// </summary>
        internal static void AddLayer(string name, int index)
        {
            s_Layers[name] = index;
        }
    }
}
