/*
 * Stores objects in Unity PlayerPrefs as Base64 serialized strings through PlayerPrefPlusCrypt.
 * Load returns null for a missing or empty key, and otherwise deserializes, throwing on types the
 * binder rejects.
 */
using UnityEngine;

public class PlayerPrefsPlusDatabase
{
    private PlayerPrefPlusCrypt pppCrypt;

    public PlayerPrefsPlusDatabase()
    {
        pppCrypt = new PlayerPrefPlusCrypt();
    }

    public void Save(string prefKey, object serializableObject)
    {
        string s = pppCrypt.Encrypt(serializableObject);
        PlayerPrefs.SetString(prefKey, s);
    }

    public object Load(string prefKey)
    {
        string s = PlayerPrefs.GetString(prefKey);

        if (string.IsNullOrEmpty(s))
        {
            return null;
        }

        return pppCrypt.Decrypt(s);
    }
}
