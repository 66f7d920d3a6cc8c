/*
 * Holds the state of one business and converts it to and from a semicolon-separated string.
 * Serialize joins 26 fields with ';' in a fixed order, and Deserialize splits the string and
 * parses the parts back in that same order, advancing one index per field, so the two methods must
 * change together. The serializable attribute also lets the whole object go through
 * BinaryFormatter.
 */
using UnityEngine;

[System.Serializable]
public class Business {

	/// <summary>
	/// Deserialize splits on every ';', so a semicolon inside id or name would shift every later
	/// field by one.
	/// </summary>
	public string 	id,  
								    name;


    /// <summary>
    /// These special-mine fields and unlockStartTime are not written by Serialize, so Deserialize
    /// leaves them as the receiving object already holds them.
    /// </summary>
    public bool specialMine = false;
    public bool specialMineUnlocked = false;
    public double specialMineUnlockTimeLeft = 0.0;
    public double specialMineUnlockCoinCount = 0.0;
    public double specialMineUnlockCost = 0.0;
    public double unlockStartTime = 0.0;


	public int 		baseAmount, 
					upgradeAmount;
		
		
	public double 	profitPerCycle,
							costPerCycle;
    public bool automatic,
                            discount;

	public double 	cooldownTime, 
							currentTime,
							coeffecient;

	public int			lastBonusAmount,
								numCanAfford,
								nextBonusIndex;
	//added serialized on 4.21.2017
	public double costForNext;
	public int coin;

		/// <summary>
		/// Each member's value is its threshold. The string stores the member name, and Enum.Parse
		/// reads that name back, so renaming a member makes older strings fail to parse;
		/// ManagerType is stored the same way.
		/// </summary>
		public enum BonusLevel {
			Ten = 10,	
			TwentyFive = 25,
			Fifty = 50,
			Hundred = 100,		
			TwoHundred = 250,			
			FourHundred = 400,
			EightHundred = 799,		
			Maximum = 800  
        }

    public enum ManagerType
    {
        None = 0,
        DrillingSpeedBoost = 1,
        MovementSpeedBoost = 2,
        UpgradeCostBoost = 3
    }

        public int miners;
        public double walkSpeed;
        public double mineSpeedPerSec;
        public double capacity;

        // shaft related values
        public double shaftProfit;
        public bool shaftManagerOn;
        public double shaftManagerCost;

        /// <summary>
        /// Written with DateTime's default ToString and read back with DateTime.Parse, both in the
        /// current culture's format.
        /// </summary>
        public System.DateTime boostEndTime;
        public ManagerType booster;
        public BonusLevel bonusLevel;

    /// <summary>
    /// nextBonusIndex starts at -1 rather than 0; Deserialize replaces it with the stored value.
    /// </summary>
    public Business()
    {
        nextBonusIndex = -1;
    }

		/// <summary>
		/// Bools come out as True or False, which bool.Parse accepts. There is no trailing
		/// separator, so 26 fields give 25 semicolons.
		/// </summary>
		public string Serialize()
		{
			string serializedString = id + ";" + 
		                            name + ";" + 
		                            baseAmount + ";" +
		                            upgradeAmount + ";" +
		                            profitPerCycle + ";" +
		                            costPerCycle + ";" +
		                            automatic + ";" +
		                            discount + ";" +
		                            cooldownTime + ";" +
		                            currentTime + ";" +
		                            coeffecient + ";" +
		                            lastBonusAmount +";" +
		                            nextBonusIndex +";" +
		                            numCanAfford +";" +
		                            costForNext + ";" +
		                            coin + ";" +
		                            miners + ";" +
		                            walkSpeed + ";" +
		                            mineSpeedPerSec + ";" +
		                            capacity + ";" +
		                            shaftProfit + ";" +
		                            shaftManagerOn + ";" +
		                            shaftManagerCost + ";" +
		                            boostEndTime + ";" + 
		                            booster +";" + 
		                            bonusLevel;


			return serializedString;
		}

		/// <summary>
		/// With fewer than 26 parts the index runs past the array and throws, and extra parts are
		/// ignored. A part that fails to parse throws after the earlier fields have already been
		/// assigned.
		/// </summary>
		public void Deserialize(string s)
		{
			
			string[] components = s.Split(';');
			int i =0;
			id = components[i++];
			name = components[i++];
			baseAmount = int.Parse(components[i++]);
			upgradeAmount = int.Parse(components[i++]);
			profitPerCycle = double.Parse(components[i++]);
			costPerCycle = double.Parse(components[i++]);
			automatic =  bool.Parse(components[i++]);
            discount = bool.Parse(components[i++]);
			cooldownTime = double.Parse(components[i++]);
			currentTime = double.Parse(components[i++]);
			coeffecient = double.Parse(components[i++]);
			lastBonusAmount = int.Parse(components[i++]);
			nextBonusIndex = int.Parse(components[i++]);
			numCanAfford = int.Parse(components[i++]);
			//added serialized on 4.21.2017
			costForNext = double.Parse(components[i++]);
			coin = int.Parse(components[i++]);
			miners = int.Parse(components[i++]);
			walkSpeed = double.Parse(components[i++]);
			mineSpeedPerSec = double.Parse(components[i++]);
			capacity = double.Parse(components[i++]);

			// shaft serialize
			shaftProfit = double.Parse(components[i++]);
			shaftManagerOn = bool.Parse(components[i++]);
			shaftManagerCost = double.Parse(components[i++]);

			boostEndTime = System.DateTime.Parse(components[i++]);
			booster = (Business.ManagerType)System.Enum.Parse(typeof(Business.ManagerType), components[i++]);
			bonusLevel = (Business.BonusLevel)System.Enum.Parse(typeof(Business.BonusLevel), components[i++]);
		}



}
