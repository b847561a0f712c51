/*
 * Fades and shrinks a sprite until it disappears. The sprite is hidden for delay seconds at
 * creation, while its scale and alpha fall by shrinkSpeed per second from the first frame. The
 * object destroys itself once its scale reaches 0.001. With shrinkSpeed 1, the 0.5 starting scale
 * lasts about half a second.
 */
using System.Collections;
using UnityEngine;

public class TrailSettings : MonoBehaviour
{
    private float xScale;
    private float yScale;
    private byte transparency;
    private Renderer rend;
    private Color c;
    [SerializeField] private float shrinkSpeed;
    [SerializeField] private float delay;

    void Awake()
    {
        xScale = 0.5f;
        yScale = 0.5f;
        GetComponent<SpriteRenderer>().enabled = false;
        StartCoroutine("Delay");
        
    }

    private void Start()
    {
        c = gameObject.GetComponent<Renderer>().material.color;
    }

    void Update()
    {
        // The colour is applied before being reduced, so each frame shows the previous frame's
        // alpha. Setting material.color gives this renderer its own material instance.
        GetComponent<Renderer>().material.color = c;
        c.a -= shrinkSpeed * Time.deltaTime;

        transform.localScale = new Vector3(xScale, yScale, 1f);
        xScale -= shrinkSpeed * Time.deltaTime;
        yScale -= shrinkSpeed * Time.deltaTime;

        // Only xScale is checked, because both scales start equal and shrink by the same amount.
        if (xScale <= 0.001f)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(delay);
        GetComponent<SpriteRenderer>().enabled = true;
    }
}
