/*
 * Persists one version number, taken from IAPManager.count, to file5.rag under the persistent data
 * path with BinaryFormatter, and reads it back through SaveDataBinder.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class IAPVersionNo
{
    public static void VersionData(IAPManager manager)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/file5.rag";
        // FileMode.Create replaces any earlier save, so the file holds only the latest value.
        FileStream stream = new FileStream(path, FileMode.Create);

        IapData data = new IapData(manager);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static int LoadVersion()
    {
        string path = Application.persistentDataPath + "/file5.rag";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder limits which types the stream may name; any other type throws a
            // SerializationException.
            formatter.Binder = new SaveDataBinder();
            FileStream stream = new FileStream(path, FileMode.Open);

            IapData data = formatter.Deserialize(stream) as IapData;
            stream.Close();

            return data.versionNo;
        }
        else
        {
            // No save yet reads as version 0.
            return 0;
        }
    }
}

[System.Serializable]
public class IapData
{
    public int versionNo;

    public IapData (IAPManager manager)
    {
        versionNo = manager.count;
    }
}
