/*
 * Writes PlayerController.highScore to file1.rag with BinaryFormatter and reads it back;
 * LevelManager loads it at start.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class SaveScore
{
    public static void Score(PlayerController player)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/file1.rag";
        // Create mode overwrites the previous save rather than appending to it.
        FileStream stream = new FileStream(path, FileMode.Create);

        ScoreData data = new ScoreData(player);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static int LoadScore()
    {
        string path = Application.persistentDataPath + "/file1.rag";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder rejects any type not listed in SaveDataBinder with a
            // SerializationException.
            formatter.Binder = new SaveDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            ScoreData data = formatter.Deserialize(stream) as ScoreData;
            stream.Close();

            return data.score;
        }
        else
        {
            // A player with no save file starts from a high score of 0.
            return 0;
        }
    }
}

[System.Serializable]
public class ScoreData
{
    public int score;

    public ScoreData (PlayerController player)
    {
        score = player.highScore;
    }
}
