/// <summary>
/// The four parts of a motor, in the order of MotorData.motorUnits that LevelLoad reads.
/// </summary>
public enum MotorUnitType {
	Engine,
	Brake,
	Nitrogen,
	Tire
}
