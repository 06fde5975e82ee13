using System;

/// <summary>
/// One reward of a bundle: itemId is a reward type of CommonUtil.setLocalRewardByType.
/// </summary>
[Serializable]
public class DynamicSpreeItem
{
    public int itemId;
    public int count;
}
