using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class GameTests
{
    /// <summary>
    /// What Shown returns ends with one of these: grey while a building button is chosen, white
    /// once that building is placed or the button is idle.
    /// </summary>
    const string grey = "colour RGBA(0.500, 0.500, 0.500, 1.000)", white = "colour RGBA(1.000, 1.000, 1.000, 1.000)";

    /// <summary>Pixels a screen apart on the planet's face, each over a tile of its own.</summary>
    static readonly string[] tiles = (from y in new[] { 310, 260, 360 } from x in new[] { 410, 360, 460, 310, 510 } select $"click {x} {y}").ToArray();

    /// <summary>
    /// `key Return` in the main menu must switch the scene, which the `show` output reports on its
    /// first line.
    /// </summary>
    [Fact]
    public void EnterInTheMainMenuStartsTheGame()
    {
        Start("MainMenu");
        Do("key Return");
        Assert.StartsWith("scene MainGame", Do("show"));
    }

    [Fact]
    public void ANewGamePlacesTheFreeCityOnTile500AndShowsTheStartingFigures()
    {
        Start("MainGame");
        Do("wait 0.5");
        City city = UnityEngine.Object.FindObjectOfType<City>();
        Assert.Equal(500, city.tile);
        Transform surface = GameObject.Find("Surface").transform;
        Vector3[] corners = surface.GetComponent<MeshCollider>().sharedMesh.vertices;
        // Tile 500 is read as owning vertices 1500 to 1502 (three per tile); their average is the
        // face centre, moved into world space.
        Vector3 center = surface.TransformPoint((corners[1500] + corners[1501] + corners[1502]) / 3);
        // The city should sit on that face, a little above the centre rather than exactly on it.
        Assert.InRange((city.transform.position - center).magnitude, 0.2f, 0.4f);
        Assert.Equal("1/10", Text("buildingCounterTag"));
        Assert.Equal("2000", Text("metalTextTag"));
        Assert.Equal("50", Text("peopleTextTag"));
        Assert.Equal("Day 0", Text("dayText"));
        Assert.Matches("^199[0-9]/2000$", Text("ratioEnergy"));
        Assert.Matches("^199[0-9]/2000$", Text("ratioOxygen"));
    }

    [Fact]
    public void ABuildingIsChosenThenBuiltOnAFreeTileForItsMetal()
    {
        Start("MainGame");
        Do("wait 0.5");
        string[] buttons = { "BatteryButton", "LivingPodButton", "OxygenButton", "SolarPanelButton" };
        for (int n = 0; n < buttons.Length; n++)
        {
            Do("press " + buttons[n]);
            // Pressing a button only chooses a building and greys the button; clicking a tile
            // builds it and turns the button white again.
            Assert.EndsWith(grey, Shown(buttons[n]));
            Do(tiles[n]);
            Assert.EndsWith(white, Shown(buttons[n]));
        }
        // Count matches lines that start with the name and a space, so each built clone is counted
        // once.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "battery", "house", "airTank", "solar" }.Select(b => Count(b + "(Clone)")));
        Assert.Equal("400", Text("metalTextTag"));
        Assert.EndsWith("/2500", Text("ratioEnergy"));
        Assert.EndsWith("/2500", Text("ratioOxygen"));
        // The city plus four buildings makes 5, and the built living pod has raised the limit from
        // 10 to 15.
        Assert.Equal("5/15", Text("buildingCounterTag"));
    }

    [Fact]
    public void AClickOnABuiltTileTurnsItOffAndOnAgain()
    {
        Start("MainGame");
        // Tile 0 is the click at (410, 310): y is the outer loop, so indexes 0 to 4 share y 310, 5
        // to 9 use y 260 and 10 to 14 use y 360.
        Do("wait 0.5", "press MineButton", tiles[0], "wait 0.1");
        // A freshly built mine shows stopped particles, and each click on its tile toggles them.
        Assert.EndsWith("particles stopped", Shown("mine(Clone)"));
        Do(tiles[0]);
        Assert.EndsWith("particles playing", Shown("mine(Clone)"));
        Do(tiles[0]);
        Assert.EndsWith("particles stopped", Shown("mine(Clone)"));
        Assert.Equal(1, Count("mine(Clone)"));
    }

    [Fact]
    public void WhatCannotBePaidOrHousedIsRefusedButAHouseRaisesTheLimit()
    {
        Start("MainGame");
        Do("wait 0.5", "press SolarPanelButton");
        // Starting from 1/10, the count reaches 5/10 after five clicks, so four panels were built
        // and the fifth was refused.
        Do(tiles.Take(5).ToArray());
        Assert.Equal("Not Enough Resources", Text("genericWarningText"));
        Assert.EndsWith("shown", Shown("genericPanel"));
        Assert.Equal("5/10", Text("buildingCounterTag"));
        // The warning panel is expected to hide again within 2.1 seconds.
        Do("wait 2.1");
        Assert.EndsWith("hidden", Shown("genericPanel"));

        Do("key Alpha4", "press MineButton");
        // Tiles 5 to 10: five mines fill the limit at 10/10, and the sixth is refused for lack of
        // living pods rather than metal.
        Do(tiles.Skip(5).Take(6).ToArray());
        Assert.Equal("Not Enough Living Pods", Text("genericWarningText"));
        Assert.Equal("10/10", Text("buildingCounterTag"));
        // Tile 11 is the click at (360, 360).
        Do("press LivingPodButton", tiles[11]);
        Assert.Equal("11/15", Text("buildingCounterTag"));
    }

    [Fact]
    public void AMineAddsMetalWhileThereIsEnergyAndRunningOutOfOxygenEndsTheGame()
    {
        Start("MainGame");
        Do("wait 0.5", "press MineButton", tiles[0]);
        int metal = int.Parse(Text("metalTextTag"));
        Do("wait 2");
        // One mine adds about 30 metal a second: 55 to 65 over 2 seconds.
        Assert.InRange(int.Parse(Text("metalTextTag")) - metal, 55, 65);
        Do("wait 40");
        Assert.Equal("-1/2000", Text("ratioEnergy"));
        metal = int.Parse(Text("metalTextTag"));
        Do("wait 5");
        // With energy at -1, the mine adds no more metal.
        Assert.Equal(metal, int.Parse(Text("metalTextTag")));
        Do("wait 150");
        Assert.StartsWith("scene MainGame", Do("show"));
        Do("wait 10");
        // Oxygen runs out somewhere between 197.5 and 207.5 seconds after start, and only then
        // does GameOver load.
        Assert.StartsWith("scene GameOver", Do("show"));
        Do("key Return");
        Assert.StartsWith("scene MainMenu", Do("show"));
    }

    [Fact]
    public void ASolarPanelMakesEnergyOnTheDaySideOnlyAndATurnIsADay()
    {
        Start("MainGame");
        Do("wait 0.5", "press SolarPanelButton", tiles[0]);
        // The third field of the energy text, split at spaces and slashes, must be 80 to 90 on the
        // day side and -10 to -9 after 18 seconds.
        Assert.InRange(int.Parse(Text("EnergyTextTag").Split(' ', '/')[2]), 80, 90);
        Do("wait 18");
        Assert.InRange(int.Parse(Text("EnergyTextTag").Split(' ', '/')[2]), -10, -9);
        Assert.Equal("Day 0", Text("dayText"));
        Do("wait 17.5");
        Assert.Equal("Day 1", Text("dayText"));
    }

    [Fact]
    public void TenRocketStepsLaunchTheRocket()
    {
        Start("MainGame");
        Do("wait 0.5", "press RocketButton");
        // One step fills a tenth of the bar and costs 500 metal, about 1000 energy and about 500
        // oxygen.
        Assert.Contains("fill 0.100", Shown("rocketProgressFG"));
        Assert.Equal("1500", Text("metalTextTag"));
        Assert.Matches("^99[0-9]/2000$", Text("ratioEnergy"));
        Assert.Matches("^149[0-9]/2000$", Text("ratioOxygen"));
        Do("press RocketButton");
        // The second step at once is refused, and the bar stays at 0.100; the warning string is
        // matched as the game prints it.
        Assert.Equal("Not Enought Energy", Text("genericWarningText"));
        Assert.Contains("fill 0.100", Shown("rocketProgressFG"));
        // Steps 2 to 9 make eight more, each preceded by Alpha4, taking the bar to 0.900; the
        // tenth step switches the scene.
        for (int step = 2; step < 10; step++) Do("key Alpha4", "press RocketButton");
        Assert.Contains("fill 0.900", Shown("rocketProgressFG"));
        Do("key Alpha4", "press RocketButton");
        Assert.StartsWith("scene RocketLaunch", Do("show"));
        Do("wait 4");
        Assert.InRange(Position("Rocket")[1], 15, 16);
        Assert.InRange(Position("Main Camera")[1], 16, 17);
        Do("key Return");
        Assert.StartsWith("scene MainGame", Do("show"));
    }

    [Fact]
    public void TheCheatKeysDoWhatTheySay()
    {
        Start("MainGame");
        Do("wait 0.5", "key Alpha1");
        Assert.EndsWith("shown", Shown("solarFlareWarning"));
        Assert.EndsWith("light 5", Shown("SolarFlare"));
        Do("wait 29.5");
        Assert.EndsWith("shown", Shown("solarFlareWarning"));
        Do("wait 1");
        Assert.EndsWith("hidden", Shown("solarFlareWarning"));
        Assert.EndsWith("light 0", Shown("SolarFlare"));
        Do("key Alpha4", "key Equals");
        Assert.Equal("12000", Text("metalTextTag"));
        Assert.Contains("fill 0.100", Shown("rocketProgressFG"));

        // Program.Main reads commands from standard input; after Escape, the `show` that follows
        // must print no scene line.
        Console.SetIn(new StringReader("key Escape\nshow\n"));
        Assert.DoesNotContain("scene", Printed(() => Program.Main(new[] { "MainGame" })));
    }

    [Fact]
    public void EveryCometIsAnnouncedAndShowsAnEffectWhereItStrikes()
    {
        Start("MainGame");
        // The output of every step is gathered, so an exception that UnityEvent.Invoke logs
        // instead of throwing still fails the test.
        string log = Do("wait 0.5");
        for (int comet = 1; comet <= 2; comet++)
        {
            log += Do("key Alpha2");
            Assert.EndsWith("shown", Shown("cometWarning"));
            log += Do("wait 5.1");
            Assert.EndsWith("hidden", Shown("cometWarning"));
            // A comet strikes between 5.1 and 6.1 seconds after Alpha2, and its effect is gone
            // again within 5 seconds.
            Assert.Equal(0, Count("RocketEffects(Clone)"));
            log += Do("wait 1");
            Assert.Equal(1, Count("RocketEffects(Clone)"));
            Assert.EndsWith("particles playing", Shown("RocketEffects(Clone)"));
            float[] effect = Position("RocketEffects(Clone)");
            Assert.InRange(effect[2], -6f, -5f);
            log += Do("wait 5");
            Assert.Equal(0, Count("RocketEffects(Clone)"));
        }
        Assert.DoesNotContain("Exception", log);
    }

    [Fact]
    public void TheRandomRollBringsFlaresCometsAndPirateShips()
    {
        // Seed 3 fixes the random rolls so that, within 120 seconds, a flare, a comet and a pirate
        // ship all occur.
        Start("MainGame", seed: 3);
        bool flare = false;
        for (int second = 0; second < 120; second++)
        {
            Do("wait 1");
            flare |= Shown("solarFlareWarning").EndsWith("shown");
        }
        Assert.True(flare);
        Assert.NotEqual(0, Count("comet(Clone)"));
        // Shown without the name begins with the position, so this pins the pirate ship to x = 10.
        Assert.Equal("(10.00, 0.00, 0.00)", Shown("pirates(Clone)"));
    }

    [Fact]
    public void ARightButtonDragOrbitsTheCamera()
    {
        Start("MainGame");
        Do("drag 30", "wait 1");
        float[] camera = Position("Main Camera");
        Assert.InRange(camera[0], -19f, -15f);
        Assert.Equal(0, camera[1], 3);
        // The orbit keeps the camera 20 units from the origin in the plane y = 0.
        Assert.InRange(Math.Sqrt(camera[0] * camera[0] + camera[2] * camera[2]), 19.99, 20.01);
    }

    [Fact]
    public void HoldingTheLeftButtonOnAFaceMovesItOut()
    {
        Start("MeshTest");
        // In MeshTest, one held click on the face under tile 0 moves that face out, and the
        // reported radius goes from 5 to 6.
        Assert.EndsWith("mesh radius 5.00", Shown("Sphere"));
        string log = Do(tiles[0]);
        Assert.Contains("Hit Tri : ", log);
        Assert.EndsWith("mesh radius 6.00", Shown("Sphere"));
    }
}
