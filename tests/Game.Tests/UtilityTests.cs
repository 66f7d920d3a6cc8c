// The public helpers that need no scene: number and time formats, the save strings, copies, meshes.
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the scene-free helpers against fixed expectations: number strings with suffixes and
/// culture-dependent decimals, clock-style durations, save-string round trips for Business and
/// LaunchPadData, Clone's copy behaviour and its rejection of MeshBuilder, mesh channel writes, and
/// GameState's field map. Each test builds its own inputs, and only the GameState test constructs a
/// Host first. The number test switches CultureInfo.CurrentCulture and puts it back in a finally
/// block, so later tests see the original culture even if an assertion fails.
/// </summary>
public class UtilityTests : GameTest
{
    [Fact]
    public void NumberStringsUseSuffixesFromAMillion()
    {
        Assert.Equal("1.234 Million", NumberUtils.GetNumberString(1234567));
        Assert.Equal("2 Million", NumberUtils.GetNumberString(2000000));
        Assert.Equal("Million", NumberUtils.GetNumberString(1234567, true));
        // The third argument gives the short form: 1234567 becomes 1.234567 millions, which is
        // shown with two decimals as 1.23.
        Assert.Equal("1.23", NumberUtils.GetNumberString(1234567, false, true));
        Assert.Equal("12.500 A1", NumberUtils.GetNumberString(12.5e15));
        // From 15 significant digits: 6.14e23 is stored as 613999...
        Assert.Equal("614 C1", NumberUtils.GetNumberString(6.14e23));
        Assert.Equal("36.800 D1", NumberUtils.GetNumberString(3.68e25));
        Assert.Equal(string.Empty, NumberUtils.GetNumberString(999, true));
        // Below a million the plain number is formatted with "N" in the current culture, so the
        // expectation is built the same way rather than written as a literal.
        Assert.Equal(999999.0.ToString("N"), NumberUtils.GetNumberString(999999));
        // On a device whose decimal mark is a comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // The expectation is also computed under de-DE, so it carries a comma; this checks
            // that the short form follows the current culture.
            Assert.Equal(1.23.ToString("0.##"), NumberUtils.GetNumberString(1234567, false, true));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void TimeFormatShowsDaysOnlyWhenAsked()
    {
        // 90061 seconds is 1 day plus 3661 seconds, which is 1 h 1 min 1 s. Without the flag the
        // day does not appear.
        Assert.Equal("01:01:01", NumberUtils.TimeFormat(90061));
        Assert.Equal("01d:01:01:01", NumberUtils.TimeFormat(90061, true));
    }

    [Fact]
    public void BusinessAndLaunchPadSurviveTheirSaveStrings()
    {
        Business b = new Business { id = "3", name = "Mine 3", baseAmount = 12, coeffecient = 1.15, shaftManagerOn = true,
            booster = Business.ManagerType.UpgradeCostBoost, bonusLevel = Business.BonusLevel.Fifty, capacity = 42.5 };
        Business back = new Business();
        // Comparing the re-serialized strings covers every saved field at once, and the booster
        // check confirms an enum comes back by value.
        back.Deserialize(b.Serialize());
        Assert.Equal(b.Serialize(), back.Serialize());
        Assert.Equal(Business.ManagerType.UpgradeCostBoost, back.booster);

        LaunchPadData pad = new LaunchPadData { numCanAfford = 2, launchPadProfit = 99.5, rocketCount = 3, coin = 7 };
        LaunchPadData padBack = new LaunchPadData();
        padBack.Deserialize(pad.Serialize());
        Assert.Equal(pad.Serialize(), padBack.Serialize());
        Assert.Equal(3, padBack.rocketCount);
    }

    [Fact]
    public void CloneIsADeepCopyOfSerializableTypesOnly()
    {
        Business b = new Business { name = "Mine", capacity = 5 };
        Business copy = b.Clone();
        Assert.NotSame(b, copy);
        Assert.Equal(b.Serialize(), copy.Serialize());
        // Clone is expected to reject MeshBuilder with ArgumentException.
        Assert.Throws<ArgumentException>(() => new MeshBuilder().Clone());
    }

    [Fact]
    public void MeshBuilderWritesOnlyChannelsThatMatchTheVertices()
    {
        MeshBuilder mb = new MeshBuilder();
        mb.Vertices.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(0, 4, 0) });
        mb.UVs.AddRange(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1) });
        // One colour for three vertices does not match the vertex count, so the mesh gets no
        // colours while the three UVs are written.
        mb.Colours.Add(new Color32(255, 0, 0, 255));
        mb.AddTriangle(0, 1, 2);
        Mesh mesh = mb.updateMesh(new Mesh());
        Assert.Equal(new[] { 0, 1, 2 }, mesh.triangles);
        Assert.Equal(3, mesh.uv.Length);
        Assert.Empty(mesh.colors32);
    }

    [Fact]
    public void GameStateTurnsItsFieldsIntoAMap()
    {
        new Host(Scenes.Empty);
        GameState state = new GameState { planetConfigJSON = "{}", totalCoin = 12 };
        var map = state.TurnToDict();
        Assert.Equal("12", map["totalCoin"]);
        Assert.Equal("0", map["tutorialStep"]);
        // The map must hold one entry per public field of GameState, so any added field has to
        // appear in it.
        Assert.Equal(typeof(GameState).GetFields().Length, map.Count);
        // A default GameState maps planetConfigJSON to an empty string, not to null.
        Assert.Equal("", new GameState().TurnToDict()["planetConfigJSON"]);
    }
}
