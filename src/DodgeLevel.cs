/*
 * Spawns one obstacle whenever the static isCreated flag is false, stacking obstacles 6 units
 * apart by the static count. This class resets both in Start, but it never advances count or
 * clears isCreated itself.
 */
using UnityEngine;

public class DodgeLevel : MonoBehaviour
{
    [SerializeField] private GameObject[] obstacle;
    public static int count;
    public static bool isCreated;

    void Start()
    {
        count = 0;
        isCreated = false;
    }

    void Update()
    {
        if(isCreated == false)
        {
            if(count == 0)
            {
                Instantiate(obstacle[0], new Vector3(0f, 3.37f), Quaternion.identity);
            }
            else
            {
                // For example, count 2 gives y = 3.37 + 12 = 15.37. The first obstacle is always
                // element 0, and later ones are random.
                Instantiate(obstacle[Random.Range(0, obstacle.Length)], new Vector3(0f, 3.37f + 6f * count), Quaternion.identity);
            }
            isCreated = true;
        }
    }
}
