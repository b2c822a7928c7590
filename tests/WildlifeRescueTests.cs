// The mod's jobs, played through the ScriptHookVDotNet stand-in. The world is static: all tests stand in
// this one class, so that none runs beside another.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using Xunit;

public class WildlifeRescueTests
{
    readonly WildlifeRescue mod;
    readonly Ped player;
    readonly Ped ryan;
    Vehicle truck;
    Ped animal;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts here. NewGame must come
    /// before the first frame because it empties the world's lists, and the other order would wipe
    /// what that frame spawned. After that frame Ryan is the only ped listed, since the player's
    /// character is not in the list.
    /// </summary>
    public WildlifeRescueTests()
    {
        mod = new WildlifeRescue();
        Game.NewGame();// the player is made anew after the mod was loaded
        player = Game.Player.Character;
        mod.RunFrame();
        ryan = World.GetAllPeds().Single();
    }

    /// <summary>
    /// Done is checked before each frame, so a condition already met runs no frame. At most 50
    /// frames run, and if done is still false after the fiftieth, the assertion fails with frames
    /// at 50.
    /// </summary>
    void Until(Func<bool> done)
    {
        for (var frames = 0; !done(); frames++)
        {
            Assert.True(frames < 50, "the mission stalled");
            mod.RunFrame();
        }
    }

    void RunFrames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            mod.RunFrame();
        }
    }

    /// <summary>
    /// Searches every notification since NewGame, not just the latest, so a notice shown earlier in
    /// the test ends the wait at once.
    /// </summary>
    void UntilNotified(string notice)
    {
        Until(() => UI.Notifications.Any(n => n.StartsWith(notice)));
    }

    // walks up to Ryan, takes the truck once the briefing is over and drives up to the animal.
    void DriveToAnimal()
    {
        player.Position = ryan.Position;
        UntilNotified("Get into");
        truck = World.GetAllVehicles().Single();
        player.Task.WarpIntoVehicle(truck, VehicleSeat.Driver);
        UntilNotified("Animal location");
        // Peds are listed oldest first, so index 0 is Ryan and index 1 is the next ped spawned.
        animal = World.GetAllPeds()[1];
        // The player inside goes along, since a ped in a vehicle reads the vehicle's position. The
        // animal, 3 m away, is beyond the 2 m that a moved truck carries.
        truck.Position = animal.Position + new Vector3(3f, 0f, 0f);
    }

    // makes the animal flee, then walks up to it once it is stunned.
    void CatchAnimal()
    {
        animal.IsRunning = true;
        UntilNotified("Go near");
        player.Position = animal.Position;
        UntilNotified("Don't let");
    }

    [Fact]
    public void RescueBringsTheAnimalBackForPay()
    {
        Assert.Equal("s_m_y_sheriff_01", ryan.Model.Name);
        Assert.Equal(new Vector3(1426.1f, 1099.6f, 114.3f), ryan.Position);
        var ryanBlip = World.GetActiveBlips().Single();
        Assert.Equal(BlipColor.Green, ryanBlip.Color);
        Assert.Equal(137, ryanBlip.Sprite);
        Assert.Equal("Wildlife Rescue Missions By SampleModder V0.4", UI.Notifications.Single());

        DriveToAnimal();
        Assert.Contains("Ryan: Hey! My name is Ryan and I am the head of the Los Santos Wildlife Rescue Agency.", UI.Notifications);
        Assert.Equal(Color.White, truck.CustomPrimaryColor);
        Assert.Equal("LSWLR", truck.NumberPlate);
        Assert.Equal(198, World.GetActiveBlips()[1].Sprite);
        Assert.True(player.Weapons.HasWeapon(WeaponHash.StunGun));
        Assert.False(player.CanSwitchWeapons);
        Assert.Contains(animal.Model.Name, new[] { "a_c_coyote", "a_c_mtlion", "a_c_boar" });
        Assert.True(World.GetActiveBlips()[2].ShowRoute);

        mod.RunFrame();
        mod.RunFrame();
        Assert.True(animal.IsAlive);// not stunned before it runs
        CatchAnimal();
        Assert.False(animal.IsAlive);
        Assert.True(player.IsInVehicle(truck));
        // Within 2 m, the animal rides along when the truck is next moved.
        Assert.True(animal.Position.DistanceTo(truck.Position) < 2f);
        var delivery = World.GetActiveBlips().Last();
        Assert.Equal(BlipColor.Blue, delivery.Color);
        Assert.True(delivery.ShowRoute);
        Assert.Equal(3, World.GetActiveBlips().Length);// the animal's blip is gone

        truck.Position = ryan.Position;
        // Waits for the old Ryan to be deleted and for some ped to stand again, which the check
        // below shows is a sheriff. Without Any, a frame with no peds at all would also end the
        // wait.
        Until(() => !World.GetAllPeds().Contains(ryan) && World.GetAllPeds().Any());
        Assert.Contains(UI.Notifications, n => n.StartsWith("Ryan:Yay!You caught him!"));
        Assert.Equal(3000, Game.Player.Money);
        Assert.True(player.CanSwitchWeapons);
        Assert.Equal("s_m_y_sheriff_01", World.GetAllPeds().Single().Model.Name);
        Assert.Equal(137, World.GetActiveBlips().Single().Sprite);
    }

    [Fact]
    public void AnimalLostOnTheWayAngersRyan()
    {
        DriveToAnimal();
        CatchAnimal();
        animal.Position += new Vector3(0f, -5f, 0f);// falls off the truck
        // Now 5 m from the truck, the animal is outside the 2 m the truck carries, so only the
        // player reaches Ryan.
        truck.Position = ryan.Position;
        UntilNotified("Press Insert to restart the mission, just make sure you bring the animal");
        Assert.Contains("Ryan (*pissedoff*): Where the fuck is the animal?!? I fucking knew you would suck! Get out of my fucking face!", UI.Notifications);
        Assert.Equal(0, Game.Player.Money);
        // Ryan is gone too, as is every blip, his own included.
        Assert.Empty(World.GetAllPeds());
        Assert.Empty(World.GetActiveBlips());
        Assert.True(player.CanSwitchWeapons);
    }

    [Theory]
    [InlineData(true, "You killed him :'( how could you ?", 0)]
    [InlineData(false, "You were late, the animal was killed by someone else. R.I.P.", 0)]
    [InlineData(true, "You killed him :'( how could you ?", 2)]// while it is awaited to run
    public void AnimalKilledEndsTheMission(bool byPlayer, string message, int frames)
    {
        DriveToAnimal();
        // With 0 the hit comes right after the truck arrives; with 2 it comes after two frames
        // with the animal still standing.
        RunFrames(frames);
        var killer = byPlayer ? player : World.CreatePed("a_m_m_hillbilly_01", animal.Position);
        // 60 off the stub's starting 100 leaves 40, so IsAlive is still true after this hit.
        animal.ApplyDamage(60, killer);
        UntilNotified("Press Insert");
        Assert.Contains(message, UI.Notifications);
        // One more ped is expected when the killer is the test's own ped.
        Assert.Equal(byPlayer ? 0 : 1, World.GetAllPeds().Length);
        Assert.Empty(World.GetActiveBlips());
        Assert.True(player.CanSwitchWeapons);
    }

    [Fact]
    public void AttackingRyanEndsTheMissionAndTheEasterEggPaysOnce()
    {
        ryan.IsInCombat = true;
        player.Position = ryan.Position;
        UntilNotified("Easter egg unlocked");
        Assert.Contains("You aren't supposed to fight or kill him genius! Geez people these days!", UI.Notifications);
        Assert.Empty(World.GetAllVehicles());

        // Standing here makes the mod pay; the chimp is then the only ped, since Ryan has been
        // removed.
        player.Position = new Vector3(1463.991f, 1132.316f, 114.324f);
        Until(() => Game.Player.Money > 0);
        Assert.Equal("a_c_chimp", World.GetAllPeds().Single().Model.Name);
        Assert.Equal("Amount credited: $100000", UI.Notifications.Last());
        // Five more frames at the same spot add no money and no second chimp, so the reward is
        // paid only once.
        RunFrames(5);
        Assert.Equal(100000, Game.Player.Money);
        Assert.Single(World.GetAllPeds());
    }

    [Fact]
    public void InsertRestartsTheMissionAfterItFailed()
    {
        ryan.IsInCombat = true;
        player.Position = ryan.Position;
        mod.PressKey(Keys.Delete);
        RunFrames(10);
        Assert.Empty(World.GetAllPeds());

        // The world is empty by now, so the one ped after a single frame is a new Ryan, and
        // NotSame shows it is not the old object brought back.
        mod.PressKey(Keys.Insert);
        mod.RunFrame();
        Assert.NotSame(ryan, World.GetAllPeds().Single());
        Assert.Equal(BlipColor.Green, World.GetActiveBlips().Single().Color);
    }
}
