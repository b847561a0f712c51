/*
 * Shop scene controller: on first run marks item 0 as chosen, shows the saved star balance,
 * handles R (erase all saved data) and Escape (back to Entry), and records the name of the chosen
 * item tile.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopSettings : MonoBehaviour {
    [SerializeField]
    private GameObject contentPanel;
    public static int starBalance;
    [SerializeField]
    private Text balanceText;

    private int primaryChosen;

    [SerializeField]
    private AudioClip clickSound;

    // Start is called before the first frame update
    void Start() {
        // An unset "primaryChosen" reads as 0, so this default runs once until saved data is
        // erased.
        if (PlayerPrefs.GetInt("primaryChosen") == 0) {
            PlayerPrefs.SetInt("Chosen_0", 1);

            primaryChosen = 1;
            PlayerPrefs.SetInt("primaryChosen", primaryChosen);
        }
    }

    void Update() {
        balanceText.text = ShopData.LoadBalance().ToString();

        // delete game data
        if (Input.GetKeyDown(KeyCode.R)) {
            PlayerPrefs.DeleteAll();
        }

        // leave shop
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SceneManager.LoadScene("Entry");
        }

        // get child name
        Transform[] kids = contentPanel.GetComponentsInChildren<Transform>();

        // Items are descendants with children other than ContentPanel; each needs at least three
        // children for GetChild(2). If several animators are in ItemChoosen, the last one found
        // sets "childName".
        foreach (Transform child in kids) {
            if (child.childCount > 0 && child.name != "ContentPanel") {
                if (child.GetChild(2).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ItemChoosen")) {
                    PlayerPrefs.SetString("childName", child.name);
                }
            }
        }
    }

    public void ShopButton() {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }

    public void BackButton() {
        SceneManager.LoadScene("Entry");
        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }
}
