/*
 * Restricts BinaryFormatter deserialization of save files to the seven save-data classes listed
 * here.
 */
using System;
using System.Runtime.Serialization;

public sealed class SaveDataBinder : SerializationBinder
{
    private static readonly Type[] allowedTypes =
    {
        typeof(IapData),
        typeof(ItemData),
        typeof(DodgeScoreData),
        typeof(ScoreData),
        typeof(TapScoreData),
        typeof(ShopDatas),
        typeof(TrajectoryValue)
    };

    /// <summary>
    /// Matches on the full type name only and ignores the assembly name; any other type throws
    /// SerializationException and aborts the load.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        foreach (Type type in allowedTypes)
        {
            if (type.FullName == typeName)
            {
                return type;
            }
        }

        throw new SerializationException("Unexpected type in save file: " + typeName);
    }
}
