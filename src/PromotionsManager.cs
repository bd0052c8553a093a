using System.Collections.Generic;

/// <summary>
/// Keeps the promotions that the server sends, for showing.
/// </summary>
public static class PromotionsManager
{
    public static List<PromotionWindowData> promotions = new List<PromotionWindowData>();
    static bool inited;

    /// <summary>
    /// Listens once, however often the lobby starts.
    /// </summary>
    public static void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        EventAggregator.AddListener(ESlotEvent.SlotEventShowPromotion, OnShowPromotion);
    }

    static void OnShowPromotion(EventMessage message)
    {
        promotions.Add(((MessageShowPromotion)message).pwd);
    }
}
