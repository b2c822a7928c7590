// Stand-in for the game's peds and vehicles as ScriptHookVDotNet shows them to scripts.
// In the game the real ScriptHookVDotNet.dll takes its place.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA.Math;

namespace GTA
{
    public abstract class Entity
    {
        internal Vector3 position;

        protected Entity(Model model, Vector3 position)
        {
            Model = model;
            this.position = position;
        }

        public Model Model { get; }
        public virtual Vector3 Position { get => position; set => position = value; }
        public Vector3 ForwardVector => new Vector3(0f, 1f, 0f);// everything here faces north.

        public Blip AddBlip() => World.CreateBlip(Position);
    }

    public sealed class Ped : Entity
    {
        readonly List<Entity> attackers = new List<Entity>();
        internal Vehicle vehicle;

        internal Ped(Model model, Vector3 position) : base(model, position)
        {
            Task = new Tasks(this);
        }

        // a ped in a vehicle is where the vehicle is; moving the ped takes it out.
        public override Vector3 Position
        {
            get => vehicle != null ? vehicle.Position : position;
            set
            {
                vehicle = null;
                position = value;
            }
        }
        public int Health { get; set; } = 100;
        public bool IsAlive => Health > 0;
        public bool IsInCombat { get; set; }
        public bool IsRunning { get; set; }
        public bool CanSwitchWeapons { get; set; } = true;
        public WeaponCollection Weapons { get; } = new WeaponCollection();
        public Tasks Task { get; }

        public bool IsInVehicle(Vehicle vehicle) => this.vehicle == vehicle;
        public void Kill() => Health = 0;
        public void Delete() => World.Peds.Remove(this);

        public void ApplyDamage(int amount, Entity attacker)
        {
            Health -= amount;
            attackers.Add(attacker);
        }

        public bool HasBeenDamagedBy(Ped ped) => attackers.Contains(ped);
    }

    public sealed class Vehicle : Entity
    {
        internal Vehicle(Model model, Vector3 position) : base(model, position)
        {
        }

        // what lies on the vehicle, within 2 m of it, moves with it.
        public override Vector3 Position
        {
            get => position;
            set
            {
                foreach (var ped in World.Peds.Where(p => p.position.DistanceTo(position) < 2f))
                {
                    ped.position += value - position;
                }
                position = value;
            }
        }
        public Color CustomPrimaryColor { get; set; }
        public Color CustomSecondaryColor { get; set; }
        public string NumberPlate { get; set; }

        /// <summary>
        /// Leaves the vehicle where it stands in this stub, whereas ScriptHookVDotNet moves it onto
        /// the nearest road.
        /// </summary>
        public void PlaceOnNextStreet()
        {
        }
    }

    public sealed class Tasks
    {
        readonly Ped ped;

        internal Tasks(Ped ped)
        {
            this.ped = ped;
        }

        /// <summary>
        /// Empty here, as are the other tasks below; in the game each one sets the ped to work.
        /// </summary>
        public void PlayAnimation(string dictionary, string name, float speed, int duration, bool loop, float playbackRate)
        {
        }

        public void UseMobilePhone()
        {
        }

        public void PutAwayMobilePhone()
        {
        }

        public void WanderAround()
        {
        }

        public void WarpIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            ped.vehicle = vehicle;
        }
    }

    public sealed class WeaponCollection
    {
        readonly List<WeaponHash> weapons = new List<WeaponHash>();

        /// <summary>
        /// Ammo and both flags are ignored here; the game also gives the ammo and can equip the
        /// weapon.
        /// </summary>
        public void Give(WeaponHash weapon, int ammo, bool equipNow, bool isAmmoLoaded)
        {
            weapons.Add(weapon);
        }

        public bool HasWeapon(WeaponHash weapon) => weapons.Contains(weapon);
    }
}
