// The start: does the game's part as ScriptHookVDotNet would, and plays one mission as a player would.
using System;
using System.Linq;
using GTA;
using GTA.Math;

static class Program
{
    static WildlifeRescue mod;

    static void Main()
    {
        Game.NewGame();
        mod = new WildlifeRescue();
        // The first frame spawns Ryan, so he is the oldest ped.
        mod.RunFrame();
        var player = Game.Player.Character;
        var ryan = World.GetAllPeds()[0];
        player.Position = ryan.Position;// walks to Ryan.
        Until("Get into");
        var truck = World.GetAllVehicles()[0];
        player.Task.WarpIntoVehicle(truck, VehicleSeat.Driver);
        Until("Animal location");
        // Peds are listed oldest first: Ryan, then the animal.
        var animal = World.GetAllPeds()[1];
        truck.Position = animal.Position + new Vector3(3f, 0f, 0f);// drives to the animal, which flees.
        animal.IsRunning = true;
        Until("Go near");
        player.Position = animal.Position;
        Until("Don't let");
        truck.Position = ryan.Position;
        while (Game.Player.Money == 0)
        {
            mod.RunFrame();
        }
        Console.WriteLine("Money: $" + Game.Player.Money);
    }

    static void Until(string notice)
    {
        // Only the latest notice counts; one followed by another in the same frame is missed.
        while (!UI.Notifications.Last().StartsWith(notice))
        {
            mod.RunFrame();
        }
    }
}
