/*
 * Drives the garage with typed click and drag lines, then checks motor grades, balances, row
 * labels and saved keys after each step. Every test begins with ToGarage, so the expected numbers
 * count from a new player's 500 gold and 20 diamonds. Play.Restart reuses the same saved data,
 * which shows that an upgrade or the shown motor is read back on the next run.
 * ChannelSdk.PayAnswer decides whether a purchase through the channel SDK succeeds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Garage and paying in game currency.
/// </summary>
public class GarageTests
{
    /// <summary>
    /// Path prefix of the upgrade rows. The unit index is appended to it, so Units + "0" is the
    /// first row and Units + "2" the third.
    /// </summary>
    const string Units = "UIRoot/Menus/GARAGE/StartBoard/updateBoard/Unit";

    /// <summary>
    /// Every test starts here. Play.Start makes a new saved-data file, so no test sees grades or
    /// gold left by another.
    /// </summary>
    static void ToGarage()
    {
        Play.Start();
        Play.Line("click UIRoot/Menus/MAIN/GarageButton");
    }

    [Fact]
    public void UpgradeWithGoldRaisesTheGradeChargesItAndTheNextRunKeepsIt()
    {
        ToGarage();
        // One upgrade of unit 0 takes gold from 500 to 300, a cost of 200. The row then shows the
        // next price of 400, which is more than the 300 left.
        Play.Line("click " + Units + "0/updateButton");

        Assert.Equal(1, GameData.motorDatas[0].motorUnits[0].unitGrade);
        Assert.Equal(300, GameData.goldCount);
        Assert.Equal(300, CommonUtil.GetDataInt(GameData.GOLD_COUNT, 0));
        Assert.Equal(1, UserAllInfo.allInfo.missionCount.updateMotorCount);
        Assert.Equal("94", Play.Get<UILabel>(Units + "0/beforeLabel").text);
        Assert.Equal("98", Play.Get<UILabel>(Units + "0/afterLabel").text);
        Assert.Equal("400", Play.Get<UILabel>(Units + "0/updateButton/costLabel").text);
        Assert.Equal("Icon_UI_More_Gold", Play.Get<UISprite>(Units + "0/updateButton/costIcon").spriteName);
        // Progress pips follow the grade: pip 1 lights at grade 1 and pip 2 stays off.
        Assert.True(Play.Shown(Units + "0/progress/1"));
        Assert.False(Play.Shown(Units + "0/progress/2"));

        // The same saved file is reused, so the grade and gold checked next must come back from
        // storage.
        Play.Restart();
        Assert.Equal(1, MotorShowController.instance.SelectedMotor().motorUnits[0].unitGrade);
        Assert.Equal(300, GameData.goldCount);
    }

    [Fact]
    public void ShortGoldOffersTheGoldPacksAndTheLastGradeHasNoButton()
    {
        ToGarage();
        Play.Line("click " + Units + "0/updateButton");
        // The first click upgrades as in the test above. This second click meets a price of 400
        // with 300 gold, so it opens the gold dialog instead of upgrading.
        Play.Line("click " + Units + "0/updateButton");
        Assert.True(Play.Shown("UIRoot/Dialogs/GoldDeficiencyByMoney"));
        Assert.Equal("8000", Play.Get<UILabel>("UIRoot/Dialogs/GoldDeficiencyByMoney/labCount").text);
        // RightButton and LeftButton step between gold packs. Going right and then left brings
        // back the first pack's label.
        Play.Line("click UIRoot/Dialogs/GoldDeficiencyByMoney/RightButton");
        Assert.Equal("17000", Play.Get<UILabel>("UIRoot/Dialogs/GoldDeficiencyByMoney/labCount").text);
        Play.Line("click UIRoot/Dialogs/GoldDeficiencyByMoney/LeftButton");
        Assert.Equal("8000", Play.Get<UILabel>("UIRoot/Dialogs/GoldDeficiencyByMoney/labCount").text);
        // Closing without buying leaves gold and grade where the first upgrade put them.
        Play.Line("click UIRoot/Dialogs/GoldDeficiencyByMoney/CloseButton");
        Assert.Equal(300, GameData.goldCount);
        Assert.Equal(1, GameData.motorDatas[0].motorUnits[0].unitGrade);

        // Row 2 is set to its last grade directly. Three frames let the row redraw, after which it
        // shows the max tag and no after-value.
        Interface.MotorUnitLevelUp(0, 2, 5, 100, 5, null);
        Play.Frames(3);
        Assert.True(Play.Shown(Units + "2/maxTag"));
        Assert.False(Play.Shown(Units + "2/afterLabel"));
        // GameHost.Run answers "not shown: " plus the path for an inactive target. Play.Line would
        // fail on that answer, so the hidden button is checked through Run.
        Assert.Equal("not shown: " + Units + "2/updateButton", GameHost.Run("click " + Units + "2/updateButton"));
    }

    [Fact]
    public void ADiamondPriceBoughtWithNewDiamondsIsConfirmedThenUpgrades()
    {
        ToGarage();
        Interface.MotorUnitLevelUp(0, 0, 4, 500, 5, null);
        // One frame lets the row show the new price before it is clicked.
        Play.Frames(1);
        Play.Line("click " + Units + "0/updateButton");
        // The click has opened the diamond shortage dialog. With PayAnswer true the purchase
        // succeeds, and five frames let the confirm dialog appear.
        ChannelSdk.PayAnswer = true;
        Play.Line("click UIRoot/Dialogs/DiamondDeficiency/BuyButton");
        Play.Frames(5);

        Assert.True(Play.Shown("UIRoot/Dialogs/Confirm"));
        Assert.Equal("升级赛车？", Play.Get<UILabel>("UIRoot/Dialogs/Confirm/infoLabel").text);
        Assert.Equal("10", Play.Get<UILabel>("UIRoot/Dialogs/Confirm/countLabel").text);
        // Only OK applies the upgrade, taking unit 0 to grade 5 and leaving 5 diamonds.
        Play.Line("click UIRoot/Dialogs/Confirm/OKButton");
        Assert.Equal(5, GameData.motorDatas[0].motorUnits[0].unitGrade);
        Assert.Equal(5, UserAllInfo.allInfo.diamond);
        Assert.False(Play.Shown("UIRoot/Dialogs/Confirm"));
    }

    [Fact]
    public void ASwipeShowsTheNextMotorWithItsNameAndGradeAndTheGarageOpensOnItAfterARestart()
    {
        ToGarage();
        // A drag of -100 moves from motor 0 to motor 1, and +100 moves back. Motor 1 starts
        // locked, so its hire button shows.
        Play.Line("drag UIRoot/Menus/GARAGE/MotorViewButton -100");

        Assert.Equal(1, GameData.motorShowIndex);
        Assert.Equal("D级力帆火刃", Play.Get<UILabel>("UIRoot/TopBoard/goMotorInfo/nameLabel").text);
        Assert.Equal("Icon_Motor_Grade_D", Play.Get<UISprite>("UIRoot/TopBoard/goMotorInfo/iconSprite").spriteName);
        Assert.True(Play.Shown("UIRoot/Menus/GARAGE/StartBoard/lockBoard/HireMotorButton"));
        // Clicking the view opens MOTOR_VIEW on the same motor.
        Play.Line("click UIRoot/Menus/GARAGE/MotorViewButton");
        Assert.Equal(MenuType.MOTOR_VIEW, MenuRootController.instance.currentType());
        Assert.Equal(1, GameData.motorShowIndex);

        // After the restart the garage opens on motor 1, so the shown index was saved.
        Play.Restart();
        Play.Line("click UIRoot/Menus/MAIN/GarageButton");
        Assert.Equal("D级力帆火刃", Play.Get<UILabel>("UIRoot/TopBoard/goMotorInfo/nameLabel").text);
        Play.Line("drag UIRoot/Menus/GARAGE/MotorViewButton 100");
        Assert.Equal(0, GameData.motorShowIndex);

        // A finger that swipes left and holds still for a frame before it lifts still swipes.
        GameObject view = Play.Find("UIRoot/Menus/GARAGE/MotorViewButton");
        // The press is built by hand: both the pressed-this-frame and held flags are set before
        // OnPress, and then one position is fed per frame.
        Input.mouseButtonsDown[0] = Input.mouseButtons[0] = true;
        view.SendMessage("OnPress", true);
        foreach (float x in new[] { 0f, -100f, -100f })
        {
            Input.mousePosition = new Vector3(x, 0f, 0f);
            Play.Frames(1);
        }
        // Only the held flag is cleared before the release message.
        Input.mouseButtons[0] = false;
        view.SendMessage("OnPress", false);
        Assert.Equal(1, GameData.motorShowIndex);
    }

    [Fact]
    public void RentingChargesTheHireCostAndCountsTheHire()
    {
        ToGarage();
        // The 700 expected after the hire is counted from the balance this call leaves.
        Interface.GoldChange(1000);
        Play.Line("drag UIRoot/Menus/GARAGE/MotorViewButton -100");
        Play.Line("click UIRoot/Menus/GARAGE/StartBoard/lockBoard/HireMotorButton");

        Assert.Equal(700, GameData.goldCount);
        // The hire is recorded in three places: the flag in the user record, the counter in
        // GameData and the saved key Motor1HiredTimes.
        Assert.True(UserAllInfo.allInfo.motorDatas[1].isHired);
        Assert.Equal(1, GameData.motorDatas[1].hiredTimes);
        Assert.Equal(1, CommonUtil.GetDataInt("Motor1HiredTimes", 0));
    }
}
