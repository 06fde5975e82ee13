/*
 * Defines the serialisable slot widgets and AI profiles, and the room component that uses them. On
 * enable, the component builds GameData.MuityplayerInfos with one entry per racer of
 * GameData.selectedLevel. A coroutine then clears every slot and reveals the slots one at a time
 * before switching the menu to START_LOAD.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UI{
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

    [Serializable]
    public class MultiAi
    {
        public String nickname;
        public int exp;
        public int icon;
    }

    /// <summary>
    /// The multiplayer room (MATCH_PALYER): its slots take the player (index 0) and AI racers picked from ais, as
    /// GameData.MuityplayerInfos for the race; they show ready one by one, then the race loads.
    /// </summary>
    public class LoadingRoomSimple : MonoBehaviour
    {
        public LoadingUserInfo[] users;
        public MultiAi[] ais;

        void OnEnable()
        {
            // left is a copy of ais, so removing picked AIs doesn't change ais and no AI fills two
            // slots. ais needs at least one entry per non-player slot, since an empty list makes
            // the Random.Range(0, 0) index out of range.
            List<MultiAi> left = new List<MultiAi>(ais);
            GameData.MuityplayerInfos = new MuityplayerInfo[GameData.selectedLevel.GetPlayerCount()];
            for (int i = 0; i < GameData.MuityplayerInfos.Length; i++)
            {
                MuityplayerInfo info = GameData.MuityplayerInfos[i] = new MuityplayerInfo();
                if (i == 0)
                {
                    info.Nickname = UserAllInfo.allInfo.nickname;
                    info.Picture = "Icon_Head_" + UserAllInfo.allInfo.iconID;
                    info.Level = GameData.playerLevelScore;
                    // Only the player entry gets a MotorType, taken from the motor selected in
                    // MotorShowController.
                    info.MotorType = (MotorType)MotorShowController.instance.SelectedMotor().motorIndex;
                    continue;
                }
                MultiAi ai = left[UnityEngine.Random.Range(0, left.Count)];
                left.Remove(ai);
                info.Nickname = ai.nickname;
                info.Picture = "Icon_Head_" + ai.icon;
                info.Level = ai.exp;
            }
            StartCoroutine(Match());
        }

        IEnumerator Match()
        {
            foreach (LoadingUserInfo user in users)
            {
                user.Matching.SetActive(true);
                user.Ready.SetActive(false);
                user.Nickname.text = user.Level.text = string.Empty;
            }
            for (int i = 0; i < users.Length; i++)
            {
                // Slots open every 0.5 s, and one more second passes before START_LOAD; with 4
                // slots that is 2 + 1 = 3 s. users is indexed into MuityplayerInfos, so it must
                // not be longer than the level's player count.
                yield return new WaitForSeconds(0.5f);
                users[i].Matching.SetActive(false);
                users[i].Ready.SetActive(true);
                users[i].Picture.spriteName = GameData.MuityplayerInfos[i].Picture;
                users[i].Nickname.text = GameData.MuityplayerInfos[i].Nickname;
                users[i].Level.text = GameData.MuityplayerInfos[i].Level.ToString();
            }
            yield return new WaitForSeconds(1);
            MenuRootController.instance.ShowMenu(MenuType.START_LOAD);
        }
    }
}
