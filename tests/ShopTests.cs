/*
 * Tests the shop, the aim upgrade, the rewarded video and the ad-free purchase through the host.
 * Star balances are seeded with SaveBalance before the Shop scene loads, because the shop reads
 * the saved balance. Results are checked in the save files (ItemFile, ShopData, TrajectoryData,
 * IAPVersionNo), in PlayerPrefs, in the widgets and in the captured log.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The shop, the aim upgrade, the rewarded video and the ad-free purchase.
public class ShopTests : HostTest
{
    /// <summary>
    /// Gets an Image child of an item slot, whose object is named by the item's index; after a
    /// purchase child 2 shows and child 3 hides.
    /// </summary>
    static Image Picture(string slot, int child) => GameObject.Find(slot).transform.GetChild(child).GetComponent<Image>();

    [Fact]
    public void BuyingWithEnoughStarsOwnsTheItemAndTooFewBuysNothing()
    {
        // 25 stars buy item 2, leaving 5, so the balance shows that item costs 20; item 3 costs
        // more than the 5 left and is not bought.
        SaveBalance(25);
        Load("Shop");
        Assert.False(Picture("2", 2).enabled);

        Run("click 2");
        Assert.Equal(1, ItemFile.LoadItem()[2]);
        Assert.Equal(5, ShopData.LoadBalance());
        Assert.True(Picture("2", 2).enabled);
        Assert.False(Picture("2", 3).enabled);

        Run("click 3");
        Assert.Equal(0, ItemFile.LoadItem()[3]);
        Assert.Equal(5, ShopData.LoadBalance());
    }

    [Fact]
    public void TheChosenItemIsTheOnlyOneAndDressesTheSlingPlayer()
    {
        SaveBalance(20);
        Load("Shop");
        // The wait lets the shop's start-up code run; with nothing chosen yet it stores childName
        // "0".
        Run("wait 0.05");
        Assert.Equal("0", PlayerPrefs.GetString("childName"));

        // With 20 stars the first click buys item 2 and the second click chooses it, which drops
        // Chosen_0 so that only one Chosen_ key remains.
        Run("click 2", "click 2", "wait 0.05");
        Assert.True(PlayerPrefs.HasKey("Chosen_2"));
        Assert.False(PlayerPrefs.HasKey("Chosen_0"));
        Assert.Equal("2", PlayerPrefs.GetString("childName"));

        Load("1");
        // playerSprites is private, so reflection reads it to check that the sling player wears
        // the sprite at the chosen index.
        Sprite[] sprites = (Sprite[])typeof(PlayerSpriteManager).GetField("playerSprites", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(UnityEngine.Object.FindObjectsOfType<PlayerSpriteManager>()[0]);
        Assert.Same(sprites[2], Find<SpriteRenderer>("Player").sprite);

        Load("Shop");
        // The R key clears the choice keys, both Chosen_2 and primaryChosen.
        Run("key R");
        Assert.False(PlayerPrefs.HasKey("Chosen_2"));
        Assert.False(PlayerPrefs.HasKey("primaryChosen"));
        Run("key Escape");
        Assert.Equal("Entry", Scene);
        Load("Shop");
        Run("click Back");
        Assert.Equal("Entry", Scene);
    }

    [Fact]
    public void AimUpgradeCostsMoreEachLevelAndStopsAtFour()
    {
        SaveBalance(50);
        Load("Shop");
        // The first level costs 100, so with 50 stars the button is disabled.
        Assert.Equal("100", Find<Text>("UpgradeCost").text);
        Assert.False(Find<Button>("Upgrade").interactable);

        SaveBalance(1000);
        // "wait 0" lets the open shop read the new balance of 1000 before the clicks.
        Run("wait 0");
        for (int level = 1; level <= 4; level++)
        {
            Run("click Upgrade");
            Assert.Equal(level, TrajectoryData.LoadValue());
        }
        // Four levels use up all 1000 stars; after level 4 the cost text is empty and the button
        // stays disabled.
        Assert.Equal(0, ShopData.LoadBalance());
        Assert.Equal("", Find<Text>("UpgradeCost").text);
        Assert.False(Find<Button>("Upgrade").interactable);
        for (int i = 0; i < 4; i++)
            Assert.True(Find<Image>("Indicator" + i).color == new Color32(198, 225, 112, 255));
    }

    [Fact]
    public void WatchingTheRewardedVideoAddsItsRewardOnce()
    {
        SaveBalance(3);
        Load("Shop");
        Load("Entry");
        Load("Shop");
        // WatchVideo is looked for only after Shop has been loaded a second time.
        Assert.NotNull(GameObject.Find("WatchVideo"));

        Run("click WatchVideo");

        Assert.Contains("Ad: rewarded video YOUR_REWARDED_AD_UNIT_ID shown", log.ToString());
        // The balance rises by exactly one reward amount, so a single showing pays only once.
        Assert.Equal(3 + (int)RewardBasedVideoAd.RewardAmount, ShopData.LoadBalance());
    }

    [Fact]
    public void OnlyACompletedAdFreePurchaseStopsTheInterstitials()
    {
        Run("wait 0.2", "click RemoveAds");
        // The click alone does not complete the purchase, so no version is saved and the button
        // stays enabled.
        Assert.Equal(0, IAPVersionNo.LoadVersion());
        Assert.True(Find<Button>("RemoveAds").interactable);

        // The test completes the "adfree" purchase itself; the frame that follows lets the saved
        // version 1 disable the button.
        UnityEngine.Object.FindObjectsOfType<IAPManager>()[0].OnPurchaseCompleted(new Product(new ProductDefinition("adfree")));
        Run("wait 0");
        Assert.Equal(1, IAPVersionNo.LoadVersion());
        Assert.False(Find<Button>("RemoveAds").interactable);

        // With deathCounter at 4 the next death is the fifth, which would otherwise show an
        // interstitial and reset the counter; here no "Ad:" line appears and the counter goes on
        // to 5.
        PlayerPrefs.SetInt("deathCounter", 4);
        Load("1");
        Drag("Player", 0f, 2f);
        Run("wait 3");
        Assert.Equal("GameOver", Scene);
        Assert.DoesNotContain("Ad:", log.ToString());
        Assert.Equal(5, PlayerPrefs.GetInt("deathCounter"));
    }
}
