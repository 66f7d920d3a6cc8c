using System.Collections.Generic;

namespace monetization
{
    /// <summary>
    /// What each store product pays: coins (quantity), or an income multiplier.
    /// </summary>
    [System.Serializable]
    public class IAPPayoutConfig
    {
        [System.Serializable]
        public class Payout
        {
            public string id;
            public int quantity;
            public bool isMultiplier;
        }

        public List<Payout> payouts = new List<Payout>();

        public Payout GetPayoutById(string id)
        {
            return payouts.Find(p => p.id == id);
        }
    }
}
