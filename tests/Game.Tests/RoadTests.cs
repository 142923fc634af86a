using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class RoadTests : RunTest
{
    static List<string> Sections()
    {
        List<string> names = new List<string>();
        foreach (Transform section in CreateSectionManage.Instance.transform)
        {
            // A boss is moved out of its section to here.
            if (section.name.StartsWith("Section:"))
            {
                names.Add(section.name);
            }
        }
        return names;
    }

    [Fact]
    public void SectionsChainEndToEndAndTheOldestIsRecycled()
    {
        GameHost.Wait(14);
        Assert.Equal(new[] { "Section:1002", "Section:1003", "Section:1004" }, Sections());
        Transform sections = CreateSectionManage.Instance.transform;
        for (int i = 0; i < 3; i++)
        {
            // The first section starts at -50 and each holds three roads of 50.
            Assert.Equal(100 + 150 * i, sections.GetChild(i).position.z, 3);
        }
    }

    [Fact]
    public void ADecimalCommaCultureReadsTheSameLevelData()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // Item group 3 puts its speed-up in the left lane, at -1.8.
            Assert.Equal(new Vector3(-1.8f, 0, 30), Section.ExplainContentStr(ItemGroupData.Instance.GetContent(3))[11].pos);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void EndlessModeBuildsLevel88888()
    {
        GameHost.Load("UI");
        GameHost.Click("MainInterface", "WuJinOnClick");
        GameHost.Wait(6);
        // Level 88888 runs 1001, 1002, 1004; the saved level 1 would run 1003 third.
        Assert.Equal(new[] { "Section:1001", "Section:1002", "Section:1004" }, Sections());
    }

    [Fact]
    public void AForkTakesTheSideSteeredToAndTheRoadGoesOnFromThatSidesEnd()
    {
        // Level 2's second section, 100 ahead, is a fork that turns 40 ahead.
        Player.SetSelectedLevel(2);
        GameHost.Load("Game");
        GameHost.Wait(5.5f);
        GameHost.Press(KeyCode.D);
        GameHost.Wait(2);
        Assert.Equal(Vector3.right, PlayerController.Instance.GetPlayerDir());
        Transform next = GameObject.Find("Section:1007").transform;
        Assert.Equal(new Vector3(40, 0, 140), next.position);
        Assert.Equal(90f, next.eulerAngles.y, 1);
    }

    [Fact]
    public void TheTailRepeatsTheSecondToLastSection()
    {
        GameHost.Wait(2);
        for (int i = 0; i < 8; i++)
        {
            CreateSectionManage.Instance.CreateNextSection();
            GameHost.Wait(0.2f);
        }
        // Level 1 is 1001 ... 1006, 1007, 1007: past 1007 it keeps building 1007 and never wraps.
        List<string> names = Sections();
        Assert.Equal(10, names.Count);
        Assert.Equal("Section:1006", names[5]);
        Assert.All(names.GetRange(6, 4), name => Assert.Equal("Section:1007", name));
    }
}
