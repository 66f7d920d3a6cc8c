/*
 * Holds launch pad and rocket figures and converts them to and from a semicolon-separated string
 * of 12 fields, which are read back in the order Serialize writes them.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class LaunchPadData {
	public int numCanAfford;
	public double launchPadProfit,
					rocketProfit,
					rocketSpeed;
    public int coin;
    
    /// <summary>
    /// Not written by Serialize, so Deserialize leaves it unchanged.
    /// </summary>
    public double fetchBotCurrentLoad;

    //constants - from v0.5 - if these change, serialization version is affected.
    public int baseAmount = 1;
	public double coefficient = 1.1;
	public double launchPadCost = 480,
					rocketLoadPerSec = 151,
					rocketCapacity = 606,
					rocketCapacityCoefficient = 1.4;
	public int rocketCount = 1;

	/// <summary>
	/// Leaves the field initializers as the starting values; Deserialize overwrites every written
	/// field, including those.
	/// </summary>
	public LaunchPadData(){
	}
	
	public string Serialize() {
		string serializedString = baseAmount + ";" + 
			numCanAfford + ";" + 
				coefficient + ";" +
				launchPadProfit + ";" +
				rocketProfit + ";" +
				launchPadCost + ";" +
				rocketLoadPerSec + ";" +
				rocketCapacity + ";" +
				rocketCapacityCoefficient + ";" +
				rocketCount +";" + 
				rocketSpeed + ";" + 
				coin; 				
		return serializedString;
	}
	
	/// <summary>
	/// Throws if there are fewer than 12 parts or a part fails to parse; parts beyond the twelfth
	/// are ignored.
	/// </summary>
	public void Deserialize(string s) {
		string[] components = s.Split(';');

        int i = 0;
		baseAmount = int.Parse (components[i++]);
		numCanAfford = int.Parse(components[i++]);
		coefficient = double.Parse (components[i++]);
		launchPadProfit = double.Parse (components[i++]);
		rocketProfit = double.Parse (components[i++]);
		launchPadCost = double.Parse (components[i++]);
		rocketLoadPerSec = double.Parse (components[i++]);
		rocketCapacity = double.Parse (components[i++]);
		rocketCapacityCoefficient = double.Parse (components[i++]);
		rocketCount = int.Parse (components[i++]);		
		rocketSpeed = double.Parse (components[i++]);
		coin = int.Parse (components[i++]);
	}
}
