/*
 * Moves the object between its start position and an offset from its parent at 2 units per second,
 * switching direction every second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InOutObject : MonoBehaviour
{
    Vector3 startPos;
    bool moveOut;

    public float inPosX, inPosY;

    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(moveOut)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.parent.transform.position.x + inPosX, transform.parent.transform.position.y + inPosY), 2f * Time.deltaTime);
        }else if(!moveOut)
        {
            transform.position = Vector3.MoveTowards(transform.position, startPos, 2f * Time.deltaTime);
        }

        // A coroutine starts every frame and sets moveOut to the opposite of what it saw one
        // second earlier, so the direction toggles about once a second.
        StartCoroutine("Bools");
    }

    IEnumerator Bools()
    {
        if (moveOut)
        {
            yield return new WaitForSeconds(1f);
            moveOut = false;
        }
        else if (!moveOut)
        {
            yield return new WaitForSeconds(1f);
            moveOut = true;
        }
    }
}
