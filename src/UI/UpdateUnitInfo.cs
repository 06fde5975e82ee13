/*
 * Labels one motor part slot once, at start. The icon sprite is Icon_Unit_ plus the numeric unit
 * type, and the name text is chosen per type; any other type leaves the label unchanged.
 */
using UnityEngine;

namespace UI
{
    public class UpdateUnitInfo : MonoBehaviour
    {
        public MotorUnitType type;

        public UISprite sprIcon;

        public UILabel labName;

        void Start()
        {
            // E.g. a type whose enum value is 2 uses sprite Icon_Unit_2.
            sprIcon.spriteName = "Icon_Unit_" + (int)type;

            switch (type)
            {
                case MotorUnitType.Brake:
                    labName.text = "闪避";
                    break;
                case MotorUnitType.Engine:
                    labName.text = "速度";
                    break;
                case MotorUnitType.Nitrogen:
                    labName.text = "加速";
                    break;
                case MotorUnitType.Tire:
                    labName.text = "转弯";
                    break;
            }
        }
    }

}
