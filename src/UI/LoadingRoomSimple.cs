using System;
using UnityEngine;

namespace UI{
    /// <summary>
    /// Serializable so these UI references can be assigned in the Inspector.
    /// </summary>
    [Serializable]
    public class LoadingUserInfo
    {
        public GameObject Matching;
        public GameObject Ready;
        public UISprite Picture;
        public UILabel Nickname;
        public UILabel Level;

        public UISprite sprBG;
    }

    public class MultiAi
    {
        public String nickname;
        public int exp;
        public int icon;
    }
}
