/*
 * Checks that AchievParser, given the text of achievements.xml, returns its six entries in file
 * order with each entry's type, subtitle, progress, reward, title and description. Whether an
 * entry counts as finished comes from PlayerPrefs: entry 1 is finished because AchiveID2 is 1, and
 * entry 2 is not because AchiveID3 is 0.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AchievParserTests
{
    [Fact]
    public void ReadsTheXmlAndTheClaimsFromPlayerPrefs()
    {
        PlayerPrefs.SetInt("AchiveID2", 1);
        PlayerPrefs.SetInt("AchiveID3", 0);
        var items = new AchievParser(new TextAsset(File.ReadAllText("achievements.xml"))).LoadData();

        Assert.Equal(6, items.Count);
        AchivmentModel horse = items[1];
        Assert.Equal("Animal horse 1 10 First horse Buy a horse.", string.Join(" ", horse.AchivmentType, horse.AchivmentAnimalSubtitle, horse.Progress, horse.Reward, horse.Title, horse.Description));
        Assert.True(horse.Finished);
        Assert.False(items[2].Finished);
        Assert.Equal("Zagrody", items[4].AchivmentType);
    }
}
