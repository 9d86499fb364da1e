/*
 * Loads the example's store scene through Program and checks what it prints and what it saves.
 * LastRepaint cuts the output at the last "== " header, which is the screen printed by the most
 * recent Repaint. IndexOf finds a control by its exact printed text, TapLine parses that line's
 * rect and taps its centre, and TapBuy, RowState and TapOn build on both. The constructor empties
 * PlayerPrefs and redirects Console, and Dispose turns paid billing back off, so each test starts
 * from an empty save with unpaid purchases.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene from an empty save and reads what its repaints print.
/// </summary>
public class StoreTests : IDisposable
{
    const string TooFewCoins = "Sorry, you have too few coins to purchase the item.";

    readonly StringWriter output = new StringWriter();

    public StoreTests()
    {
        PlayerPrefs.DeleteAll();
        // Each test gets its own StringWriter, so output holds only this test's lines.
        Console.SetOut(output);
        // The coin totals are written as an en-US device shows them.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
    }

    public void Dispose()
    {
        // Resets billing to unpaid, so a later test's purchase still answers unpaid.
        AppStoreBilling.PayForTests = false;
    }

    List<string> LastRepaint()
    {
        string text = output.ToString();
        // Lines are trimmed of '\r' so matching works with either line ending. Lines that OnGUI
        // prints, such as "sound: click", come before the header and fall outside this list.
        return text.Substring(text.LastIndexOf("== ")).Split('\n').Select(line => line.TrimEnd('\r')).ToList();
    }

    int IndexOf(string text)
    {
        // Matches a line whose whole shown text equals text, and gives -1 when no control prints
        // it.
        return LastRepaint().FindIndex(line => line.EndsWith(") " + text));
    }

    /// <summary>
    /// What a row shows beside its name: its price, Active or Bought.
    /// </summary>
    string RowState(string name)
    {
        // Takes the control printed right after the row's name. For a line ending in ") 3,000", it
        // gives "3,000".
        string line = LastRepaint()[IndexOf(name) + 1];
        return line.Substring(line.IndexOf(") ") + 2);
    }

    void TapLine(int index)
    {
        string line = LastRepaint()[index];
        // Parses "(x,y,w,h)" and taps the centre: "(20,910,160,45)" gives a tap at (100, 932.5).
        // An index of -1 throws and fails the test.
        float[] rect = line.Substring(line.IndexOf('(') + 1, line.IndexOf(')') - line.IndexOf('(') - 1).Split(',').Select(float.Parse).ToArray();
        Program.Tap(rect[0] + rect[2] / 2, rect[1] + rect[3] / 2);
    }

    void TapOn(string text)
    {
        TapLine(IndexOf(text));
    }

    void TapBuy(string name)
    {
        // Searches backward from the name's line, so it takes the nearest Buy printed at or before
        // that row's name; a name that is not shown gives -1, which throws.
        TapLine(LastRepaint().FindLastIndex(IndexOf(name), line => line.EndsWith(") Buy")));
    }

    [Fact]
    public void StoreShowsCoinsSeriesAndRows_AndOnlyATapChecksARow()
    {
        Program.LoadScene(20000);
        Assert.True(IndexOf("20,000") >= 0);
        string magnet = LastRepaint()[IndexOf("Magnet")];

        // The MouseUp comes after a drag, so MenuScreen passes no tap and the row stays unchecked;
        // the 5-pixel scroll upward is clamped back to 0, so Magnet's line is printed unchanged.
        Program.Drag(320, 380, 5);
        Assert.True(IndexOf("Increase the duration of Airborne Ranger") < 0);
        Assert.Contains(magnet, LastRepaint());
        TapOn("Airborne Ranger");
        Assert.True(IndexOf("Increase the duration of Airborne Ranger") >= 0);
        // The sound is printed during OnGUI, before the Repaint's header, so the whole output is
        // searched.
        Assert.Contains("sound: click", output.ToString());

        // Scrolls 2000 pixels toward the end; MenuScreen clamps this to the bottom of the content.
        Program.Drag(320, 800, -2000);
        Assert.True(IndexOf("Survival Mode") >= 0);
        foreach (string text in new[] { "Powerups", "Characters & Lives", "Unlock Levels", "Magnet", "Airborne Ranger",
            "Double Coins", "Shield", "Sarah", "Lieutenant James", "Kyle the Super Soldier", "T-800 Cyborg" })
        {
            // Rows that scrolled out of view are not printed in the last repaint, so every repaint
            // is searched.
            Assert.Contains(") " + text + "\n", output.ToString().Replace("\r", ""));
        }
    }

    [Fact]
    public void UpgradingAPowerUp_TakesCoinsRaisesLevelAndReportsTheLast_OrAsksForCoins()
    {
        Program.LoadScene(37000);
        TapBuy("Magnet");
        // 37,000 less 1,000 leaves 36,000, and the duration 15 is 10 + 5 × level 1, as PowerUp
        // computes it.
        Assert.Equal(36000, PlayerPrefs.GetInt("TotalBottles"));
        Assert.Equal(1, PlayerPrefs.GetInt("GoldenStaffLevel"));
        Assert.Equal(3000, PlayerPrefs.GetInt("GoldenStaffBottlesCount"));
        Assert.Equal(15, PlayerPrefs.GetInt("GoldenStaffDurationTime"));
        Assert.Equal("3,000", RowState("Magnet"));
        // Exactly one lit level icon after one upgrade.
        Assert.Single(LastRepaint(), line => line.EndsWith(") level-on"));

        for (int i = 0; i < 4; i++)
        {
            TapBuy("Magnet");
        }
        // Four more upgrades spend exactly the remaining 36,000, leaving 0.
        Assert.Equal("Bought", RowState("Magnet"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBottles"));
        Assert.Contains("Game Center: com.jurassicdinos.fullyupgrademagnet at 100", output.ToString());

        TapBuy("Airborne Ranger");
        Assert.True(IndexOf(TooFewCoins) >= 0);
        // A default of -1 shows that no level was written for WormHole.
        Assert.Equal(-1, PlayerPrefs.GetInt("WormHoleLevel", -1));
        TapOn("OK");
        // OK closes the dialog, so the next repaint shows the rows again.
        Assert.True(IndexOf(TooFewCoins) < 0);
        Assert.Equal("1,000", RowState("Airborne Ranger"));
    }

    [Fact]
    public void BuyingACharacter_MakesItActiveAndOwned()
    {
        Program.LoadScene(20000);
        // From an empty save, TheFatDragon, value 0, already counts as bought.
        Assert.True(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.TheFatDragon));
        Assert.False(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.HoverBoard));

        Program.Drag(320, 800, -200);
        TapBuy("Lieutenant James");
        // 20,000 less 19,500 is a price of 500.
        Assert.Equal(19500, PlayerPrefs.GetInt("TotalBottles"));
        Assert.Equal(1, PlayerPrefs.GetInt("HoverBoardIsBought"));
        Assert.Equal((int)PersonController.PlayerVehicle.HoverBoard, PlayerPrefs.GetInt("PlayerVehicle"));
        Assert.Equal("Active", RowState("Lieutenant James"));
        Assert.Equal("Bought", RowState("Sarah"));
        Assert.Contains("Game Center: com.jurassicdinos.unlockhoverboard", output.ToString());
        Assert.True(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.HoverBoard));
    }

    [Fact]
    public void TappingACharacterRow_SelectsItOnlyWhenOwned()
    {
        // LoadScene writes only the coin total, so these saved values survive it.
        PlayerPrefs.SetInt("HoverBoardIsBought", 1);
        PlayerPrefs.SetInt("PlayerVehicle", (int)PersonController.PlayerVehicle.HoverBoard);
        Program.LoadScene(20000);
        Program.Drag(320, 800, -200);

        TapOn("Sarah");
        Assert.Equal("Active", RowState("Sarah"));
        Assert.Equal("Bought", RowState("Lieutenant James"));
        // Kyle is not owned, so the tap leaves Sarah active.
        TapOn("Kyle the Super Soldier");
        Assert.Equal("Active", RowState("Sarah"));
        Assert.Equal((int)PersonController.PlayerVehicle.TheFatDragon, PlayerPrefs.GetInt("PlayerVehicle"));
    }

    [Fact]
    public void UnlockingSurvivalMode_TakesCoins_OrAsksForCoins()
    {
        // 5000 is exactly the price, and 4999 below is one short.
        Program.LoadScene(5000);
        Program.Drag(320, 800, -2000);
        TapBuy("Survival Mode");
        Assert.Equal("Bought", RowState("Survival Mode"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBottles"));

        // Clears the bought flag and the coins before the second load.
        PlayerPrefs.DeleteAll();
        Program.LoadScene(4999);
        Program.Drag(320, 800, -2000);
        TapBuy("Survival Mode");
        Assert.True(IndexOf(TooFewCoins) >= 0);
        Assert.Equal(4999, PlayerPrefs.GetInt("TotalBottles"));
        Assert.Equal(0, PlayerPrefs.GetInt("SurvivalModeIsBought"));
    }

    [Fact]
    public void GetCoinsAndBack_SwitchTheScreen_AndBackUnchecksRows()
    {
        Program.LoadScene(20000);
        TapOn("Airborne Ranger");
        TapOn("Get Coins");
        Assert.Equal("== BottlesMenu", LastRepaint()[0]);

        // BottlesMenu has no components in the example, so the test switches back itself. The
        // checked row is still open after Get Coins, and only Back unchecks it.
        SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StoreMenu);
        Program.Repaint();
        Assert.True(IndexOf("Increase the duration of Airborne Ranger") >= 0);
        TapOn("Back");
        Assert.Equal("== MainMenu", LastRepaint()[0]);

        SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StoreMenu);
        Program.Repaint();
        Assert.True(IndexOf("Increase the duration of Airborne Ranger") < 0);
    }

    [Fact]
    public void Start_ShowsTheAds_UnlessRemoved()
    {
        Program.LoadScene(20000);
        string text = output.ToString();
        int[] order = new[] { "Heyzap: started", "Heyzap: video fetched for default", "Heyzap: interstitial shown for default",
            "Heyzap: video shown for default" }.Select(line => text.IndexOf(line)).ToArray();
        Assert.True(order[0] >= 0);
        // The indices must be in ascending order. A missing later line gives -1, which falls below
        // order[0] and fails the check.
        Assert.Equal(order.OrderBy(index => index), order);

        // Clears the output so that only the second load's lines are checked.
        output.GetStringBuilder().Clear();
        PlayerPrefs.SetInt("removead", 1);
        Program.LoadScene(20000);
        Assert.DoesNotContain("Heyzap", output.ToString());
    }

    [Fact]
    public void Banner_BuysCoinsOnlyWhenPaid()
    {
        Program.LoadScene(20000);
        // The banner's printed text is its background texture's name.
        TapOn("banner");
        Assert.Contains("billing: the purchase of com.jurassicdino.7500coins was not paid", output.ToString());
        Assert.Equal(20000, PlayerPrefs.GetInt("TotalBottles"));

        AppStoreBilling.PayForTests = true;
        TapOn("banner");
        // 20,000 plus the 7,500 bought is 27,500.
        Assert.Equal(27500, PlayerPrefs.GetInt("TotalBottles"));
        Assert.True(IndexOf("27,500") >= 0);
    }

    [Fact]
    public void Tools_StretchOrKeepTheUniformRatio()
    {
        // 1280×1440 gives a width ratio of 2, a height ratio of 1.5 and a uniform ratio of 1.5. So
        // (10,10,10,10) becomes (20,15,20,15) when stretched, (15,15,15,15) when uniform, and 10
        // scales to 15.
        Screen.SetResolution(1280, 1440, true);
        try
        {
            var rect = new Rect(10, 10, 10, 10);
            Assert.Equal(new Rect(20, 15, 20, 15), Tools.ScaleRect(rect));
            Assert.Equal(new Rect(15, 15, 15, 15), Tools.ScaleRect(rect, false, false));
            Assert.Equal(15f, Tools.ScaleScalar(10));
        }
        finally
        {
            // Restores 640×960, where every ratio is 1, because Screen is shared with the other
            // tests.
            Screen.SetResolution(640, 960, true);
        }
    }
}
