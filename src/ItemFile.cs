/*
 * Saves and loads a fixed array of 57 item values in file2.rag, copying them out of ItemSettings
 * on save and returning the stored array on load.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class ItemFile
{
    public static void SaveItem(ItemSettings item)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/file2.rag";
        FileStream stream = new FileStream(path, FileMode.Create);

        ItemData data = new ItemData(item);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static int[] LoadItem()
    {
        string path = Application.persistentDataPath + "/file2.rag";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SaveDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            ItemData data = formatter.Deserialize(stream) as ItemData;
            stream.Close();

            return data.value;
        }
        else
        {
            // Without a save, callers get a zero-filled 57-entry array, the same length a save
            // produces.
            return new int[57];
        }
    }
}

[System.Serializable]
public class ItemData
{
    public int[] value;

    public ItemData (ItemSettings item)
    {
        // Copies exactly 57 entries, so item.value must hold at least 57 or this throws
        // IndexOutOfRangeException; any extra entries are not saved.
        value = new int[57];

        for (int i = 0; i < value.Length; i++)
        {
            value[i] = item.value[i];
        }
    }
}
