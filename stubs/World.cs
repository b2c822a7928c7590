// Stand-in for the game (Grand Theft Auto V) as ScriptHookVDotNet shows it to scripts: the player, the world
// and the screen. In the game the real ScriptHookVDotNet.dll takes its place.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
    public static class Game
    {
        public static Player Player { get; private set; } = new Player();

        // a new player on foot at the origin, an empty world and no notifications
        public static void NewGame()
        {
            Player = new Player();
            World.Peds.Clear();
            World.Vehicles.Clear();
            World.Blips.Clear();
            UI.Notifications.Clear();
        }

        /// <summary>
        /// Empty here; the game fades the screen.
        /// </summary>
        public static void FadeScreenOut(int ms)
        {
        }

        public static void FadeScreenIn(int ms)
        {
        }
    }

    public sealed class Player
    {
        /// <summary>
        /// Made without CreatePed, so GetAllPeds never lists the player's character here, unlike
        /// the game, where it is listed.
        /// </summary>
        public Ped Character { get; } = new Ped("player_zero", new Vector3());
        public int Money { get; set; }
        public bool CanControlCharacter { get; set; } = true;
    }

    // what exists now, oldest first
    public static class World
    {
        internal static readonly List<Ped> Peds = new List<Ped>();
        internal static readonly List<Vehicle> Vehicles = new List<Vehicle>();
        internal static readonly List<Blip> Blips = new List<Blip>();

        public static Ped CreatePed(Model model, Vector3 position)
        {
            var ped = new Ped(model, position);
            Peds.Add(ped);
            return ped;
        }

        public static Vehicle CreateVehicle(Model model, Vector3 position)
        {
            var vehicle = new Vehicle(model, position);
            Vehicles.Add(vehicle);
            return vehicle;
        }

        public static Blip CreateBlip(Vector3 position)
        {
            // The position is ignored here, while the game places the blip at it.
            var blip = new Blip();
            Blips.Add(blip);
            return blip;
        }

        public static Ped[] GetAllPeds() => Peds.ToArray();
        public static Vehicle[] GetAllVehicles() => Vehicles.ToArray();
        public static Blip[] GetActiveBlips() => Blips.ToArray();
    }

    public sealed class Model
    {
        public Model(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static implicit operator Model(string name) => new Model(name);
    }

    public sealed class Blip
    {
        static int lastHandle;

        public int Handle { get; } = ++lastHandle;
        public BlipColor Color { get; set; }
        public bool ShowRoute { get; set; }
        public int Sprite { get; set; }

        public void Remove() => World.Blips.Remove(this);
    }

    public enum BlipColor
    {
        Green = 2,
        Blue = 3
    }

    public enum WeaponHash
    {
        StunGun
    }

    public enum VehicleSeat
    {
        Driver
    }

    public static class UI
    {
        public static readonly List<string> Notifications = new List<string>();

        // the console is the player's screen
        public static void Notify(string message)
        {
            Notifications.Add(message);
            Console.WriteLine(message);
        }
    }
}
