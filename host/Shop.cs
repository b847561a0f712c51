using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The shop: 57 item slots "0".."56" (slot i costs 10 x i stars), the aim upgrade, the rewarded video and Back.
        static void Shop()
        {
            GameObject player = PlayerPrefab();
            GameObject settings = Obj("ShopSettings");
            settings.AddComponent<AudioSource>();
            GameObject panel = Obj("ContentPanel");
            ShopSettings shop = Add<ShopSettings>(settings, ("contentPanel", panel), ("balanceText", Text("Balance")), ("clickSound", Clip()));
            Button("Back", shop.BackButton);

            ItemSettings items = panel.AddComponent<ItemSettings>();
            for (int i = 0; i < 57; i++)
            {
                GameObject slot = Obj(i.ToString(), panel);
                slot.AddComponent<Image>();
                slot.AddComponent<AudioSource>();
                ItemBought item = Add<ItemBought>(slot, ("thePlayer", player), ("errorSound", Clip()), ("buySound", Clip()));
                slot.AddComponent<Button>().onClick.AddListener(() => item.Buy(items));
                Obj("PriceIcon", slot).AddComponent<Image>();
                Text("Price", slot).text = (10 * i).ToString();
                GameObject picture = Obj("Item", slot);
                picture.AddComponent<Image>().sprite = new Sprite();
                picture.AddComponent<Animator>().controller = new Dictionary<string, string> { ["choosen"] = "ItemChoosen" };
                Obj("Preview", slot).AddComponent<Image>();
            }

            GameObject upgrade = Obj("Upgrade");
            upgrade.AddComponent<Image>();
            upgrade.AddComponent<AudioSource>();
            TrajectoryUpgrade aim = Add<TrajectoryUpgrade>(upgrade, ("upgradeCost", Text("UpgradeCost", upgrade)), ("thePlayer", player), ("clickSound", Clip()),
                ("upgradeIndicators", Enumerable.Range(0, 4).Select(i => Obj("Indicator" + i, upgrade).AddComponent<Image>()).ToArray()),
                ("starSymbol", Obj("StarSymbol", upgrade).AddComponent<Image>()));
            upgrade.AddComponent<Button>().onClick.AddListener(aim.Upgrade);

            GameObject video = Obj("RewardedAd");
            video.AddComponent<AudioSource>();
            RewardedAd1 rewarded = Add<RewardedAd1>(video, ("player", player), ("clickSound", Clip()));
            Set(rewarded, "adButton", Button("WatchVideo", rewarded.VideoAdButton).gameObject);
        }
    }
}
