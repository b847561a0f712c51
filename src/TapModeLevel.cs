/*
 * Spawns tap-mode obstacles one at a time, each 4.2 units above the last, whenever the static
 * isCreated flag is false; SetFalse clears the flag after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TapModeLevel : MonoBehaviour
{
    [SerializeField] private GameObject[] obstacle;

    public static bool isCreated;

    private int count;

    void Start()
    {
        isCreated = false;

        count = 0;
    }

    void Update()
    {
        if (!isCreated)
        {
            count += 1;

            // The first 7 obstacles come from prefabs 0 to 9, so obstacle needs at least 10
            // entries, and later ones from all of them. Count 1 lands at y 6.47.
            if (count <= 7)
            {
                Instantiate(obstacle[Random.Range(0, 10)], new Vector3(0.00f, 2.27f + 4.20f * count), Quaternion.identity);
            }
            else
            {
                Instantiate(obstacle[Random.Range(0, obstacle.Length)], new Vector3(0.00f, 2.27f + 4.20f * count), Quaternion.identity);
            }

            isCreated = true;
        }
    }

    private IEnumerator SetFalse()
    {
        yield return new WaitForSeconds(1.00f);

        isCreated = false;
    }
}
