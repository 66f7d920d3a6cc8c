/*
 * Editor-creatable config asset holding an array of Business entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BusinessConfig", menuName = "CustomAsset/BusinessConfig", order = 1)]
[System.Serializable]
public class BusinessScriptable : ScriptableObject
{
    public Business[] business;
}
