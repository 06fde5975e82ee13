/*
 * On an NGUI click, calls BackMenu(false) and then shows the MATCH_PALYER menu.
 */
using UnityEngine;

namespace UI
{
    public class ChangeRoomButton : MonoBehaviour
    {
        void OnClick()
        {
            MenuRootController.instance.BackMenu(false);
            MenuRootController.instance.ShowMenu(MenuType.MATCH_PALYER);
        }
    }

}
