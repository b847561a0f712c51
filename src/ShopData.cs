/*
 * Persists the player's star balance from PlayerController.starBalance in file3.rag and loads it
 * back as an int, with a missing file meaning a balance of 0.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class ShopData
{
    public static void SaveBalance(PlayerController player)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/file3.rag";
        // Create mode replaces the earlier balance instead of adding to it.
        FileStream stream = new FileStream(path, FileMode.Create);

        ShopDatas data = new ShopDatas(player);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static int LoadBalance()
    {
        string path = Application.persistentDataPath + "/file3.rag";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // SaveDataBinder refuses any type it does not list, throwing SerializationException.
            formatter.Binder = new SaveDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            ShopDatas data = formatter.Deserialize(stream) as ShopDatas;
            stream.Close();

            return data.balance;
        }
        else
        {
            return 0;
        }
    }
}

[System.Serializable]
public class ShopDatas
{
    public int balance;

    public ShopDatas(PlayerController player)
    {
        balance = player.starBalance;
    }
}
