/*
 * Spends persisted money: cigarettes cost 1.5 each and G-force costs 1 per point of Vitutus, and a
 * purchase is skipped entirely when money is short.
 */
using UnityEngine;

public class StoreSystem : MonoBehaviour
{
    public void BuyCigarettes(int amount)
    {
        // Buying 4 cigarettes costs 6, so at least 6 money is needed.
        var cost = amount * 1.5F;

        if (PlayerPrefsData.Money < cost) return;

        PlayerPrefsData.Money -= cost;
        PlayerPrefsData.Cigarettes += amount;

    }

    public void ButGForce(int amount)
    {
        var cost = amount * 1F;

        if (PlayerPrefsData.Money < cost) return;
        PlayerPrefsData.Money -= cost;

        Player.Instance.Vitutus += amount;

    }
}
