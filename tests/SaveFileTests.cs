/*
 * Exercises the game's save classes directly, without the host, reading and writing under a new
 * empty folder per test. Each test's constructor points UNITY_PERSISTENT_DATA_PATH at that folder,
 * which the stub's persistentDataPath reads. Parallel runs are turned off for the assembly because
 * that variable, PlayerPrefs and the engine's statics are shared by the whole process.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The save files, through the game's own save classes.
public class SaveFileTests
{
    [Serializable]
    public class Foreign { public int versionNo = 1; }

    public SaveFileTests()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
    }

    [Fact]
    public void SavedVersionLoadsBackAndNoFileMeansZero()
    {
        // With no file in the new folder, LoadVersion gives 0.
        Assert.Equal(0, IAPVersionNo.LoadVersion());
        IAPManager manager = new GameObject("IAP").AddComponent<IAPManager>();
        manager.count = 1;

        IAPVersionNo.VersionData(manager);

        Assert.Equal(1, IAPVersionNo.LoadVersion());
    }

    [Fact]
    public void AFileHoldingAnotherTypeIsRefused()
    {
        // A Foreign object written under the name file5.rag must make LoadVersion throw rather
        // than give a version.
        using (var stream = File.Create(Application.persistentDataPath + "/file5.rag"))
            new BinaryFormatter().Serialize(stream, new Foreign());

        Assert.Throws<SerializationException>(() => IAPVersionNo.LoadVersion());
    }
}
