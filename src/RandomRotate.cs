/*
 * Spins the object about z and, every one or two seconds, sets its speed to the starting speed
 * times a random whole number from -3 to 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomRotate : MonoBehaviour
{
    [SerializeField] float rotationSpeed;
    bool canChange;
    float startSpeed;

    // Start is called before the first frame update
    void Start()
    {
        startSpeed = rotationSpeed;
        canChange = true;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 45) * Time.deltaTime * rotationSpeed);
        if (canChange)
        {
            StartCoroutine("Change");
            // Cleared so only one Change coroutine runs at a time.
            canChange = false;
        }
    }

    IEnumerator Change()
    {
        yield return new WaitForSeconds(Random.Range(1,3));
        rotationSpeed = startSpeed * Random.Range(-3, 3);
        canChange = true;
    }
}
