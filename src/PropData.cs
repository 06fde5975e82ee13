using System;

/// <summary>
/// A prop's definition; propIndex is its index in GameData.propDatas.
/// </summary>
[Serializable]
public class PropData {
	public int propIndex;
	public string propName;
	public string propIconName;
	public CostInfo buyCost;
	public PropInfo propInfo;
}
