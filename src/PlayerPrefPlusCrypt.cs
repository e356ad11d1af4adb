/*
 * Converts objects to text and back for storage: Encrypt serializes with BinaryFormatter and
 * Base64-encodes the bytes, and Decrypt reverses both steps. The formatter carries a binder that,
 * during deserialization, resolves only types defined in this class's own assembly plus string,
 * float, int and bool from the core library.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class PlayerPrefPlusCrypt
{
    private BinaryFormatter formatter;

    public PlayerPrefPlusCrypt()
    {
        formatter = new BinaryFormatter();
        formatter.Binder = new StoredTypeBinder();
    }

    private sealed class StoredTypeBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Compares by simple name, so version and key-token differences in the stored full
            // name are ignored.
            string simpleName = new AssemblyName(assemblyName).Name;

            Assembly gameAssembly = typeof(PlayerPrefPlusCrypt).Assembly;
            if (simpleName == gameAssembly.GetName().Name)
            {
                Type gameType = gameAssembly.GetType(typeName, false);
                if (gameType != null)
                {
                    return gameType;
                }
            }
            // .NET writes the core types as mscorlib's, as Mono does.
            else if (simpleName == typeof(object).Assembly.GetName().Name || simpleName == "mscorlib")
            {
                if (typeName == typeof(string).FullName) return typeof(string);
                if (typeName == typeof(float).FullName) return typeof(float);
                if (typeName == typeof(int).FullName) return typeof(int);
                if (typeName == typeof(bool).FullName) return typeof(bool);
            }

            // Every other type, such as double, long or a generic List, ends here, so saving one
            // succeeds but loading it throws.
            throw new SerializationException("Unexpected stored type: " + typeName);
        }
    }

    public string Encrypt(object obj)
    {
        MemoryStream ms = new MemoryStream();
        formatter.Serialize(ms, obj);

        return System.Convert.ToBase64String(ms.ToArray());
    }

    public object Decrypt(string obj)
    {
        MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(obj));

        return formatter.Deserialize(ms);
    }
}
