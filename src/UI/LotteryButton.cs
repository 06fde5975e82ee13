/// <summary>
/// 界面：主界面，抽奖按钮 , 
/// </summary>
using UnityEngine;
using System;

namespace UI
{
    /// <summary>
    /// Main-screen entry to the lottery menu. On each enable it shows the red point when a free
    /// draw is due and the lottery is open, the hot mark when the lottery is open, and the sale tip
    /// when a dynamic spree includes the selected motor.
    /// </summary>
    public class LotteryButton : MonoBehaviour
    {
        public static LotteryButton instance;
        public GameObject RedPoint;//红点
        public GameObject goBuyTips;//是否有优惠
        public GameObject goHot;//热区标识
        public UILabel labTipTop;//摩托车上面label
        public UILabel labTipBottom;//摩托车下面label

        public float GoldFreeHour;
        public float DiamondFreeHour;

        void Awake()
        {
            // Both free times are read once in Awake and are in hours; showRedPoint multiplies
            // them by 3600 to get seconds.
            GoldFreeHour = FunctionSwitchController.instance.FreeGoldLotteryTime;//通过open接口获取数据进行赋值
            DiamondFreeHour = FunctionSwitchController.instance.FreeDiamondLotteryTime;//通过open接口获取数据进行赋值
            instance = this;
        }

        void OnEnable()
        {
            // Each optional object is null-checked, so the component still works where only some
            // of them are assigned.
            if (RedPoint != null)
            {
                if (showRedPoint() && FunctionSwitchController.instance.IsLotteryOpened)
                {
                    RedPoint.SetActive(true);//高亮，显示红色标识
                }
                else
                {
                    RedPoint.SetActive(false);
                }
            }

            if (goHot != null)
            {
                goHot.SetActive(FunctionSwitchController.instance.IsLotteryOpened);//设置是否显示
            }
            if (goBuyTips != null)
            {
                if (DynamicSpreeController.instance.isSpreeContainMotor(MotorShowController.instance.SelectedMotor().motorIndex))
                {
                    goBuyTips.SetActive(true);
                    //赋值label
                    labTipTop.text = "车辆促销";
                    labTipBottom.text = "超值特价";
                }
                else
                {
                    goBuyTips.SetActive(false);
                }
            }
        }

        void OnClick()
        {
            if (GameData.isShowMenuGuide)//当前处于引导界面，不能跳转
            {
                return;
            }
            // The guide check comes first, so a locked lottery shows no dialog during the guide.
            if (!FunctionSwitchController.instance.IsLotteryOpened)
            {
                DialogRootController.instance.ShowDialog(DialogType.FunctionLock);//功能尚未开启
                return;
            }
            MenuRootController.instance.ShowMenu(MenuType.LOTTERY);//显示抽奖界面
        }

        /// <summary>
        /// 显示红点标识
        /// </summary>
        /// <returns></returns>
        bool showRedPoint()
        {//当从未抽奖的时候，出现高亮显示红点标示
            // A non-positive time for either lottery type alone is enough to show the point.
            if (UserAllInfo.allInfo.lastGoldLotteryTime <= 0 || UserAllInfo.allInfo.lastDiamondLotteryTime <= 0)
            {
                return true;
            }
            // Otherwise the point shows once either interval has passed since its last draw; with
            // GoldFreeHour 4, that needs 14400 seconds since the time UIInfo.GetTime gives for
            // lastGoldLotteryTime.
            if ((DateTime.Now - UIInfo.GetTime(UserAllInfo.allInfo.lastGoldLotteryTime)).TotalSeconds >= GoldFreeHour * 3600)
            {
                return true;
            }
            if ((DateTime.Now - UIInfo.GetTime(UserAllInfo.allInfo.lastDiamondLotteryTime)).TotalSeconds >= DiamondFreeHour * 3600)
            {
                return true;
            }
            return false;
        }
    }
}
