/// <summary>
/// The 15 motors, in motor id order (CommonUtil.GetMotorNameByMotorId).
/// </summary>
public enum MotorType {
	HaoJue,
	LiFan,
	ChuanQi,
	LinMu,
	YAMAHA,
	BenTian,
	HaLei,
	BaoMa,
	DaoQi,
	FaLaLi,
	ChuangZhanJi,
	DuKaBin,
	ChaoNeng,
	BianFuZhanChe,
	Lutesi
}
