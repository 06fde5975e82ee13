/// <summary>
/// The dialogs DialogRootController shows on top of the menus.
/// </summary>
public enum DialogType
{
	Confirm,
	NoConnection,
	Timeout,
	FunctionLock,
	FunctionTip,
	BuyWait,
	BuySuccess,
	BuyFail,
	GoldDeficiencyByMoney,
	DiamondDeficiency,
	PropDeficiency,
	MissileBuy,
	DynamicSpree,
	ValueSpree,
	RevicedMonth,
	PopAds,
	GetGoldSuccess,
	GetDiamondSuccess,
	GetReward,
	ChangeNicknameConfirm,
	EditUserNickname,
	GuideTipConfirm,
	RepeatLoginDialog,
	FeedBack,
	Exit
}
