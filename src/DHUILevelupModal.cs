/*
 * Whenever this object is enabled, fills GemLabel and GoldLabel with the last play result's
 * bonusSoul and bonusGold. It skips quietly when the network manager or its ClientData is missing.
 */
using UnityEngine;

public class DHUILevelupModal : MonoBehaviour 
{
    public void OnEnable()
    {
        if (DHNetworkManager.Singleton == null)
        {
            return;
        }

        if (DHNetworkManager.Singleton.ClientData == null)
        {
            return;
        }

        transform.FindChild("GemLabel").GetComponent<NGUILabel>().text = DHNetworkManager.Singleton.ClientData.playResult.bonusSoul.ToString();
        transform.FindChild("GoldLabel").GetComponent<NGUILabel>().text = DHNetworkManager.Singleton.ClientData.playResult.bonusGold.ToString();
    }
}
