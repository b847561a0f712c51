using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateMoveObject : MonoBehaviour
{
    bool spread;
    /// <summary>
    /// Expects four pieces, at indices 0 to 3, placed top, left, right and bottom.
    /// </summary>
    [SerializeField] GameObject[] triangle;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins at 90 degrees per second.
        transform.Rotate(new Vector3(0, 0, 45) * Time.deltaTime * 2f);

        for (int x = 0; x < triangle.Length; x += 1)
        {
            if(triangle[x] != null)
            {
                if (spread)
                {
                    // Spread pieces sit 1.5 local units from the centre. Moving 0.5 units at 2
                    // units per second takes 0.25 seconds, which fits within the 0.5 second phase.
                    triangle[0].transform.localPosition = Vector3.MoveTowards(triangle[0].transform.localPosition, new Vector3(0, 1.5f), 2f * Time.deltaTime);
                    triangle[1].transform.localPosition = Vector3.MoveTowards(triangle[1].transform.localPosition, new Vector3(-1.5f, 0), 2f * Time.deltaTime);
                    triangle[2].transform.localPosition = Vector3.MoveTowards(triangle[2].transform.localPosition, new Vector3(1.5f, 0), 2f * Time.deltaTime);
                    triangle[3].transform.localPosition = Vector3.MoveTowards(triangle[3].transform.localPosition, new Vector3(0, -1.5f), 2f * Time.deltaTime);
                }
                else if (!spread)
                {
                    // Gathered pieces sit 1 local unit from the centre.
                    triangle[0].transform.localPosition = Vector3.MoveTowards(triangle[0].transform.localPosition, new Vector3(0, 1f), 2f * Time.deltaTime);
                    triangle[1].transform.localPosition = Vector3.MoveTowards(triangle[1].transform.localPosition, new Vector3(-1f, 0), 2f * Time.deltaTime);
                    triangle[2].transform.localPosition = Vector3.MoveTowards(triangle[2].transform.localPosition, new Vector3(1f, 0), 2f * Time.deltaTime);
                    triangle[3].transform.localPosition = Vector3.MoveTowards(triangle[3].transform.localPosition, new Vector3(0, -1f), 2f * Time.deltaTime);
                }

                // The four moves above cover every piece, so the loop stops after one pass.
                break;
            }
        }

        StartCoroutine("Bools");
    }

    /// <summary>
    /// Each run flips spread half a second after it starts, based on the value it saw at its start.
    /// </summary>
    IEnumerator Bools()
    {
        if (spread)
        {
            yield return new WaitForSeconds(0.5f);
            spread = false; 
        }
        else if(!spread)
        {
            yield return new WaitForSeconds(0.5f);
            spread = true;
        }
    }
}
