using System;

/// <summary>
/// What a prop does: its type and its value (a percent for Performance, nitrogen units for
/// AddNitrogen).
/// </summary>
[Serializable]
public class PropInfo {
	public PropType type;
	public float value;
}
