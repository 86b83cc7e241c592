// Small working replacement of the anti-cheat package's ObscuredTypes (not its code): values kept
// XOR-ed with a random key in memory, and prefs stored obscured through PlayerPrefs.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class ObscuredKey
    {
        static readonly System.Random rng = new System.Random();
        internal static int Next() => rng.Next(1, int.MaxValue);
    }

    [Serializable]
    public struct ObscuredInt
    {
        readonly int key, hidden;
        ObscuredInt(int value) { key = ObscuredKey.Next(); hidden = value ^ key; }
        int Value => hidden ^ key;
        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt value) => value.Value;
        public static ObscuredInt operator ++(ObscuredInt value) => new ObscuredInt(value.Value + 1);
        public static ObscuredInt operator --(ObscuredInt value) => new ObscuredInt(value.Value - 1);
    }

    [Serializable]
    public struct ObscuredFloat
    {
        readonly int key, hidden;
        ObscuredFloat(float value) { key = ObscuredKey.Next(); hidden = BitConverter.SingleToInt32Bits(value) ^ key; }
        float Value => BitConverter.Int32BitsToSingle(hidden ^ key);
        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => value.Value;
    }

    [Serializable]
    public struct ObscuredBool
    {
        readonly int key, hidden;
        ObscuredBool(bool value) { key = ObscuredKey.Next(); hidden = (value ? 1 : 0) ^ key; }
        bool Value => (hidden ^ key) == 1;
        public static implicit operator ObscuredBool(bool value) => new ObscuredBool(value);
        public static implicit operator bool(ObscuredBool value) => value.Value;
    }

    /// <summary>PlayerPrefs whose values are stored XOR-ed with a fixed key, so the file holds no plain value.</summary>
    public static class ObscuredPrefs
    {
        const int PrefsKey = 0x5A17C3E9;

        static void Set(string key, int bits) => PlayerPrefs.SetString(key, Convert.ToBase64String(BitConverter.GetBytes(bits ^ PrefsKey)));

        static int Get(string key, int defaultBits)
        {
            if (!PlayerPrefs.HasKey(key)) return defaultBits;
            return BitConverter.ToInt32(Convert.FromBase64String(PlayerPrefs.GetString(key)), 0) ^ PrefsKey;
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static void SetFloat(string key, float value) => Set(key, BitConverter.SingleToInt32Bits(value));
        public static float GetFloat(string key, float defaultValue = 0f) => BitConverter.Int32BitsToSingle(Get(key, BitConverter.SingleToInt32Bits(defaultValue)));
        public static void SetBool(string key, bool value) => Set(key, value ? 1 : 0);
        public static bool GetBool(string key, bool defaultValue = false) => Get(key, defaultValue ? 1 : 0) == 1;
    }
}
