/*
 * Builds the 57-entry ownership array (1 = owned) from the saved file at Start, with item 0 set as
 * owned.
 */
using UnityEngine;

public class ItemSettings : MonoBehaviour {
    public int[] value;

    void Awake() {
    }

    void Start() {
        value = new int[57];

        int[] item = ItemFile.LoadItem();

        for (int i = 0; i < value.Length; i++) {
            if (i == 0) {
                value[0] = 1;
            } else {
                // Child i's name picks the slot: if child 5 is named "12", value[12] gets item[5].
                value[int.Parse(transform.GetChild(i).gameObject.name)] = item[i];
            }
        }
    }

    void Update() {
    }
}
