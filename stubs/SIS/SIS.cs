// Stand-in for the in-app-purchase asset's SIS types that the game's IAPObject names. They only
// describe a product; nothing here buys or checks anything.
namespace SIS
{
    public enum IAPType { Consumable, NonConsumable, Subscription }

    [System.Serializable]
    public class IAPRequirement
    {
    }

    [System.Serializable]
    public class IAPCurrency
    {
    }
}
