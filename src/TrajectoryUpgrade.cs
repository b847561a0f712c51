/*
 * Shop button for a four-level trajectory upgrade. Each frame it reloads the saved level and
 * balance, prices the next level, lights one indicator per level owned and enables itself only
 * when affordable; Upgrade spends the price and saves the new level.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class TrajectoryUpgrade : MonoBehaviour {
    [SerializeField]
    private Text upgradeCost;
    [SerializeField]
    private Image[] upgradeIndicators;

    [HideInInspector]
    public int upgradeLevel;
    private int baseCost;

    [SerializeField]
    private Image starSymbol;

    [SerializeField]
    private GameObject thePlayer;
    private PlayerController player;

    [SerializeField]
    private AudioClip clickSound;

    void Start() {
        baseCost = 100;

        for (int i = 0; i < upgradeIndicators.Length; i++) {
            upgradeIndicators[i].color = new Color32(139, 139, 139, 255);
        }

        player = thePlayer.GetComponent<PlayerController>();
    }

    void Update() {
        upgradeLevel = TrajectoryData.LoadValue();
        player.starBalance = ShopData.LoadBalance();

        if (upgradeLevel == 0) {
            upgradeCost.text = baseCost.ToString();
        } else if (upgradeLevel > 0 && upgradeLevel < 4) {
            // Price is baseCost times the next level: level 2 costs 300, level 3 costs 400.
            upgradeCost.text = (baseCost * (upgradeLevel + 1)).ToString();
        } else if (upgradeLevel >= 4) {
            upgradeCost.text = string.Empty;
            starSymbol.enabled = false;
        }

        for (int i = 0; i < upgradeIndicators.Length; i++) {
            // Indicators are only turned green here, never back to grey after Start.
            if (i < upgradeLevel) {
                upgradeIndicators[i].color = new Color32(198, 225, 112, 255);
            }
        }

        // The level check comes first so the empty text at level 4 is never parsed.
        if (upgradeLevel >= 4 || ShopData.LoadBalance() < int.Parse(upgradeCost.text)) {
            GetComponent<Button>().interactable = false;
        } else {
            GetComponent<Button>().interactable = true;
        }
    }

    public void Upgrade() {
        if (ShopData.LoadBalance() >= int.Parse(upgradeCost.text)) {
            GetComponent<AudioSource>().PlayOneShot(clickSound);

            upgradeLevel++;
            TrajectoryData.SaveValue(this);

            // upgradeCost.text still holds the old price here because Update has not run since the
            // level rose, so the right amount is taken.
            player.starBalance = player.starBalance - int.Parse(upgradeCost.text);
            ShopData.SaveBalance(player);

            if (Social.localUser.authenticated) {
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_perfect_aim, 1, (bool success) =>  {
                });
            }
        }
    }
}
