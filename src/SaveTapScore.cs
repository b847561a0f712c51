/*
 * Saves the tap-mode high score from TapController.tapHighScore to file6.rag and loads it back,
 * using SaveDataBinder to limit which types may be deserialized.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class SaveTapScore
{
    public static void Score(TapController controller)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/file6.rag";
        // FileMode.Create replaces the whole file, so only the newest score survives.
        FileStream stream = new FileStream(path, FileMode.Create);

        TapScoreData data = new TapScoreData(controller);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static int LoadTapScore()
    {
        string path = Application.persistentDataPath + "/file6.rag";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SaveDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            TapScoreData data = formatter.Deserialize(stream) as TapScoreData;
            stream.Close();

            return data.score;
        }
        else
        {
            // Returns 0 when the file has never been written.
            return 0;
        }
    }
}

[System.Serializable]
public class TapScoreData
{
    /// <summary>
    /// The only serialized field; its value is copied from the controller when the save object is
    /// built.
    /// </summary>
    public int score;

    public TapScoreData(TapController controller)
    {
        score = controller.tapHighScore;
    }
}
