/*
 * Holds one in-app purchase pack parsed from server JSON and writes its coin total and price into
 * the UILabels under a given transform.
 */
using UnityEngine;
using System.Globalization;

public class InAppInfo
{
    public string name;
    public int count;
    public int count_total;
    public float cost;

    public InAppInfo(JSON json)
    {
        name = json.ToString("packet");
        count = json.ToInt("coins");
        // The server's price has a dot decimal whatever the device's culture; a missing or
        // non-numeric price throws.
        cost = float.Parse(json.ToString("price"), CultureInfo.InvariantCulture);
        count_total = json.ToInt("coins_total");
    }

    public void FillPrice(Transform trans)
    {
        UILabel[] labels = trans.gameObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel label in labels)
        {
            // A label named LabelCoins gets the total with culture group separators, for example
            // 12,500. Any other label gets the price, so 4.99 shows as "$4.99" and 5 as "$5".
            if (label.name == "LabelCoins")
            {
                label.text = string.Format("{0:N0}", count_total);
            }
            else
            {
                label.text = string.Format("{0:$0.##}", cost);
            }
        }
    }
}
