// Stand-in for the Unity engine: Vector3, Mathf.Lerp and RoundToInt, and JsonUtility.
using System;
using System.Linq;
using System.Text.Json;
using System.Reflection;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    /// <summary>JSON of an object's public fields, leaving out [NonSerialized] ones.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Takes public instance fields only; Unity's JsonUtility also writes and reads private
        /// fields marked [SerializeField], which this stub leaves out.
        /// </summary>
        static IEnumerable<FieldInfo> Fields(object obj)
        {
            return obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsDefined(typeof(NonSerializedAttribute)));
        }

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(Fields(obj).ToDictionary(f => f.Name, f => f.GetValue(obj)));
        }

        /// <summary>Sets the fields that the JSON holds; the others keep their values.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (FieldInfo field in Fields(objectToOverwrite))
                {
                    if (document.RootElement.TryGetProperty(field.Name, out JsonElement value))
                    {
                        field.SetValue(objectToOverwrite, value.Deserialize(field.FieldType));
                    }
                }
            }
        }
    }
}
