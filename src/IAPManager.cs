/*
 * Records the ad-free purchase through IAPVersionNo. Every frame, it turns the purchase button off
 * while the stored version reads 1 and back on otherwise.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour
{
    [SerializeField] private Button iapButton;
    [HideInInspector] public int count;

    public void OnPurchaseCompleted(Product product)
    {
        // A null product, or any ID other than "adfree", changes nothing.
        if (product != null)
        {
            switch (product.definition.id)
            {
                case "adfree":
                    // Set before this instance is handed to IAPVersionNo.VersionData.
                    count = 1;
                    IAPVersionNo.VersionData(this);
                    break;
            }
        }
    }

    private void Update()
    {
        if (IAPVersionNo.LoadVersion() == 1)
        {
            iapButton.interactable = false;
        }
        else
        {
            iapButton.interactable = true;
        }
    }
       

}
