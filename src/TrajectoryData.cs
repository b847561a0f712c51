/*
 * Saves TrajectoryUpgrade.upgradeLevel to file4.rag and loads it back as an int, with 0 meaning no
 * upgrade has been saved yet.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class TrajectoryData
{
    public static void SaveValue(TrajectoryUpgrade upgrade)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/file4.rag";
        // Create mode overwrites any previously saved level.
        FileStream stream = new FileStream(path, FileMode.Create);

        TrajectoryValue value = new TrajectoryValue(upgrade);

        formatter.Serialize(stream, value);
        stream.Close();
    }

    public static int LoadValue()
    {
        string path = Application.persistentDataPath + "/file4.rag";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the types listed in SaveDataBinder deserialize; others throw
            // SerializationException.
            formatter.Binder = new SaveDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            TrajectoryValue value = formatter.Deserialize(stream) as TrajectoryValue;
            stream.Close();

            return value.value;
        }
        else
        {
            return 0;
        }
    }
}

[System.Serializable]
public class TrajectoryValue
{
    /// <summary>
    /// The upgrade level copied from TrajectoryUpgrade; the single value this file stores.
    /// </summary>
    public int value;

    public TrajectoryValue (TrajectoryUpgrade upgrade)
    {
        value = upgrade.upgradeLevel;
    }
}
