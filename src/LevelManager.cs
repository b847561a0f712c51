/*
 * Spawns the level one obstacle at a time: whenever the static isCreated flag is false, Update
 * adds one randomly chosen obstacle prefab and one background tile higher up, then sets the flag
 * so nothing more spawns until other code clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    [SerializeField] private GameObject[] obj;
    [SerializeField] private GameObject firstObj;
    [SerializeField] private GameObject backGround;

    public static bool isCreated;

    public int count;

    private float firstYPos;

    private bool canLoadScene;

    private float createPos;

    void Start()
    {
        count = 0;

        canLoadScene = true;

        firstYPos = firstObj.transform.position.y;

        int highScore = SaveScore.LoadScore();

        createPos = Camera.main.orthographicSize * 2 - 2.00f;
    }

    void Update()
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (!isCreated)
            {
                count += 1;

                // Difficulty tiers: obstacles 1 to 4 use the first 7 prefabs, 5 to 9 the first 17,
                // and later ones all of them, so obj needs at least 17 entries.
                if (count < 5)
                {
                    // Each obstacle sits 4 units above the previous one; for count 3 its y is
                    // firstYPos + 12.
                    Instantiate(obj[Random.Range(0, 7)], new Vector3(0.00f, firstYPos + 4.00f * count, 0.00f), Quaternion.identity);
                }
                else if (count >= 5 && count < 10)
                {
                    Instantiate(obj[Random.Range(0, 17)], new Vector3(0.00f, firstYPos + 4.00f * count, 0.00f), Quaternion.identity);
                }
                else if (count >= 10)
                {
                    Instantiate(obj[Random.Range(0, obj.Length)], new Vector3(0.00f, firstYPos + 4.00f * count, 0.00f), Quaternion.identity);
                }

                Instantiate(backGround, new Vector3(0.00f, 8.54f * count, 10.00f), Quaternion.identity);
            
                isCreated = true;
            }
        }
    }

    /// <summary>
    /// Waits two seconds and then loads the GameOver scene.
    /// </summary>
    private IEnumerator GameOverDelay()
    {
        yield return new WaitForSeconds(2.00f);

        SceneManager.LoadScene("GameOver");
    }
}
