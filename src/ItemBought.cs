/*
 * Drives one shop item tile, whose GameObject name is its index into the ownership array. Each
 * frame it syncs with ItemSettings on the parent: owned tiles show their real sprite, drop the
 * price, and turn green when a "Chosen_<index>" PlayerPrefs key exists. Buy either purchases the
 * item with the saved star balance or, when it is already owned, makes it the chosen item.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;

public class ItemBought : MonoBehaviour {
    private bool checkChoosen;
    [SerializeField]
    private GameObject thePlayer;
    private PlayerController playerController;

    [SerializeField]
    private AudioClip errorSound;
    [SerializeField]
    private AudioClip buySound;

    void Awake() {
        checkChoosen = true;
    }

    void Start() {
        // Child 3 is a locked preview that borrows child 2's sprite below and is tinted with alpha
        // 116 of 255, so it shows as a faded copy until the item is owned.
        transform.GetChild(3).GetComponent<Image>().enabled = true;
        transform.GetChild(2).GetComponent<Image>().enabled = false;

        playerController = thePlayer.GetComponent<PlayerController>();

        transform.GetChild(3).GetComponent<Image>().sprite = transform.GetChild(2).GetComponent<Image>().sprite;

        transform.GetChild(3).GetComponent<Image>().color = new Color32(234, 173, 102, 116);
    
    }

    void Update() {
        // Keeps the PlayerController balance in step with saved data, so Buy subtracts from the
        // current stored value.
        playerController.starBalance = ShopData.LoadBalance();

        if (transform.parent.GetComponent<ItemSettings>().value[int.Parse(gameObject.name)] == 1) {
            transform.GetChild(2).GetComponent<Image>().enabled = true;
            transform.GetChild(3).GetComponent<Image>().enabled = false;

            gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
            // Child 1 holds the price text that Buy parses, so it is blanked once the item is
            // owned.
            gameObject.transform.GetChild(1).GetComponent<Text>().text = " ";

            if (PlayerPrefs.HasKey("Chosen_" + gameObject.name)) {
                GetComponent<Image>().color = new Color32(198, 225, 112, 255);
                transform.GetChild(2).GetComponent<Animator>().SetBool("choosen", true);
            } else {
                GetComponent<Image>().color = new Color32(234, 173, 102, 255);
                transform.GetChild(2).GetComponent<Animator>().SetBool("choosen", false);
            }
        }
    }

    public void Buy(ItemSettings item) {
        // Ownership is read back from the saved file here, not from item.value, so a purchase
        // counts only after ItemFile.SaveItem has stored it.
        int[] value = ItemFile.LoadItem();

        // to buy
        if (value[int.Parse(gameObject.name)] == 0) {
            if (ShopData.LoadBalance() >= int.Parse(transform.GetChild(1).GetComponent<Text>().text)) {
                GetComponent<AudioSource>().PlayOneShot(buySound);
                
                item.value[int.Parse(gameObject.name)] = 1;
                ItemFile.SaveItem(item);
                
                playerController.starBalance = playerController.starBalance - int.Parse(transform.GetChild(1).GetComponent<Text>().text);
                ShopData.SaveBalance(playerController);

                if (Social.localUser.authenticated) {
                    PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_shopaholic, 1, (bool success) =>  {
                    });
                }
            } else {
                GetComponent<AudioSource>().PlayOneShot(errorSound);
            }
        } 
        
        // to choose
        else if (value[int.Parse(gameObject.name)] == 1) {
            Transform[] objects = transform.parent.GetComponentsInChildren<Transform>();

            foreach (Transform child in objects) {
                // Walks every item tile under the parent (any descendant with children except
                // ContentPanel) and clears the Chosen_ key of each one Update has tinted green, so
                // this tile becomes the chosen one.
                if (child.transform.childCount > 0 && child.name != "ContentPanel") {
                    if (child.GetComponent<Image>().color == new Color32(198, 225, 112, 255)) {
                        PlayerPrefs.DeleteKey("Chosen_" + child.name);
                    }
                }
            }

            PlayerPrefs.SetInt("Chosen_" + gameObject.name, 1);
        }
    }
}
