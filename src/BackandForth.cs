/*
 * Patrols the object horizontally between x = -pos and x = pos at speed units per second, keeping
 * its current y, with left choosing which end it heads for.
 */
using UnityEngine;

public class BackandForth : MonoBehaviour {
    [SerializeField]
    private float pos;
    [SerializeField]
    private bool left;
    [SerializeField]
    private float speed;

    void Start() {

    }

    void Update() {
        // move left
        if (left) {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(-pos, transform.position.y), speed * Time.deltaTime);
        } else if (!left) {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(pos, transform.position.y), speed * Time.deltaTime);
        }

        // turns
        if (transform.position.x == -pos) {
            left = false;
        }
        if (transform.position.x == pos) {
            left = true;
        }
    }
}
