/*
 * Material helpers that copy a material onto another shader and write colour, alpha or brightness
 * to "_Color" and "_TintColor". Each setter writes whichever of the two the shader has, so a
 * material with neither is left untouched.
 */
using UnityEngine;

namespace Qualetro
{
    public static class MaterialExtension
    {
        /// <summary>
        /// A copy of the material, colours, floats and texture included, drawn with the named
        /// shader. Null when no shader has that name.
        /// </summary>
        public static Material Clone(this Material material, string shaderName)
        {
            var shader = Shader.Find(shaderName);
            if (shader == null)
            {
                return null;
            }
            return new Material(material) { shader = shader };
        }

        public static void SetColor(this Material material, Color color)
        {
            if (material.HasProperty("_Color"))
            {
                material.SetColor("_Color", color);
            }
            if (material.HasProperty("_TintColor"))
            {
                material.SetColor("_TintColor", color);
            }
        }

        public static void SetAlpha(this Material material, float alpha)
        {
            if (material.HasProperty("_Color"))
            {
                // material.color reads "_Color", so only the alpha of that colour changes.
                material.SetColor("_Color", new Color(material.color.r, material.color.g, material.color.b, alpha));
            }
            if (material.HasProperty("_TintColor"))
            {
                var sourceColor = material.GetColor("_TintColor");
                material.SetColor("_TintColor", new Color(sourceColor.r, sourceColor.g, sourceColor.b, alpha));
            }
        }

        /// <summary>
        /// Lerps from opaque black toward the current colour, so rate 0.5 turns (1, 0.8, 0.4, 1)
        /// into (0.5, 0.4, 0.2, 1). Color.Lerp clamps rate to 0–1, so this can only darken, and an
        /// alpha below 1 moves toward 1.
        /// </summary>
        public static void SetBrightness(this Material material, float rate)
        {
            if (material.HasProperty("_Color"))
            {
                material.SetColor("_Color", Color.Lerp(Color.black, material.GetColor("_Color"), rate));
            }
            if (material.HasProperty("_TintColor"))
            {
                material.SetColor("_TintColor", Color.Lerp(Color.black, material.GetColor("_TintColor"), rate));
            }
        }
    }

}
