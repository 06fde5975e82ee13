/// <summary>
/// One grade of a motor part: the part's value at that grade and the price of reaching it.
/// </summary>
[System.Serializable]
public class UnitGradeInfo {
	public float unitValue;
	public CostInfo buyCost;
}
