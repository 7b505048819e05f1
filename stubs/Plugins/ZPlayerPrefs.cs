// Stand-in for the encrypted-prefs plug-in: keys and values are encrypted with AES, its key taken
// from the password and salt, and kept as strings through PlayerPrefs. A missing key gives the default.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ZPlayerPrefs
{
    static byte[] aesKey, aesIV;

    public static void Initialize(string password, string salt)
    {
        byte[] derived = Rfc2898DeriveBytes.Pbkdf2(password, Encoding.UTF8.GetBytes(salt), 10000, HashAlgorithmName.SHA256, 48);
        aesKey = derived[..32];
        aesIV = derived[32..];
    }

    static string Encrypt(string plain)
    {
        using Aes aes = Aes.Create();
        aes.Key = aesKey;
        return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(plain), aesIV));
    }

    static string Decrypt(string cipher)
    {
        using Aes aes = Aes.Create();
        aes.Key = aesKey;
        return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipher), aesIV));
    }

    static string Get(string key)
    {
        string storedKey = Encrypt(key);
        return PlayerPrefs.HasKey(storedKey) ? Decrypt(PlayerPrefs.GetString(storedKey)) : null;
    }

    static void Set(string key, string value) => PlayerPrefs.SetString(Encrypt(key), Encrypt(value));

    public static int GetInt(string key, int defaultValue = 0, bool decrypt = true)
    {
        string value = Get(key);
        return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
    }

    public static float GetFloat(string key, float defaultValue = 0f, bool decrypt = true)
    {
        string value = Get(key);
        return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
    }

    public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;

    public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
    public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
    public static void SetString(string key, string value) => Set(key, value);

    public static void Save() => PlayerPrefs.Save();
}
