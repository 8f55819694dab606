// Stand-in for Unity's PlayerPrefs: saved values, kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            m_Values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            m_Values[key] = value;
        }

        public static void DeleteAll()
        {
            m_Values.Clear();
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return m_Values.TryGetValue(key, out value) ? (T)value : defaultValue;
        }
    }
}
