/*
 * Stores a Color as a four-float array in r, g, b, a order so it can be serialized. It converts
 * implicitly to and from Color, and a new instance starts as opaque white because every channel is
 * 1.
 */
using UnityEngine;

namespace H.Framework.Utils
{
    [System.Serializable]
    public class SerializableColor : PropertyAttribute
    {
        [SerializeField] private float[] rgba;

        public SerializableColor()
        {
            rgba = new float[4];
            for (var i = 0; i < rgba.Length; i++)
            {
                rgba[i] = 1.0f;
            }
        }

        /// <summary>
        /// The chained this() allocates the array first, so the Color setter has slots to write
        /// into.
        /// </summary>
        public SerializableColor(Color color) : this()
        {
            Color = color;
        }

        public Color Color
        {
            get { return new Color(rgba[0], rgba[1], rgba[2], rgba[3]); }
            set
            {
                rgba[0] = value.r;
                rgba[1] = value.g;
                rgba[2] = value.b;
                rgba[3] = value.a;
            }
        }

        /// <summary>
        /// Reads the array directly, so a null SerializableColor throws here.
        /// </summary>
        public static implicit operator Color(SerializableColor rValue)
        {
            return new Color(rValue.rgba[0], rValue.rgba[1], rValue.rgba[2], rValue.rgba[3]);
        }

        public static implicit operator SerializableColor(Color rValue)
        {
            return new SerializableColor(rValue);
        }
    }
}
