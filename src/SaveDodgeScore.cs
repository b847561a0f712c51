/*
 * Stores the dodge-mode high score from DodgeController.dodgeHighScore in file7.rag and reads it
 * back, returning 0 when no file exists yet; DodgeScoreHolder shows the loaded value as the best
 * score.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class SaveDodgeScore : MonoBehaviour
{
    public static void Score(DodgeController controller)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/file7.rag";
        // FileMode.Create truncates any earlier file, so each save keeps only the latest score.
        FileStream stream = new FileStream(path, FileMode.Create);

        DodgeScoreData data = new DodgeScoreData(controller);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static int LoadDodgeScore()
    {
        string path = Application.persistentDataPath + "/file7.rag";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the types listed in SaveDataBinder may be read back; anything else throws.
            formatter.Binder = new SaveDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            DodgeScoreData data = formatter.Deserialize(stream) as DodgeScoreData;
            stream.Close();

            return data.score;
        }
        else
        {
            return 0;
        }
    }
}

[System.Serializable]
public class DodgeScoreData
{
    public int score;

    public DodgeScoreData(DodgeController controller)
    {
        score = controller.dodgeHighScore;
    }
}
