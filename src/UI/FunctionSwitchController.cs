using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Switches that open or hide functions of the menus; their values come from the scene.
    /// </summary>
    public class FunctionSwitchController : MonoBehaviour
    {
        public static FunctionSwitchController instance;

        /// <summary>
        /// Buys without asking. Not serialized: no scene value turns it on, only a test's own call.
        /// </summary>
        [NonSerialized]
        public bool IsAutoPay = false;
        public int MaxPayValue;
        public bool IsLotteryOpened;
        public float FreeGoldLotteryTime;
        public float FreeDiamondLotteryTime;
        public bool IsMultiplayerModeOpened;
        public bool IsSelectedCompetitionMode;
        public bool IsShowGetFreeDiamond;
        public bool IsShowMoreGame;
        public bool IsShowReview;
        public bool IsShowExchange;

        void Awake()
        {
            instance = this;
        }
    }
}
