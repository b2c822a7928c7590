/*
 * Runs a one-at-a-time animal rescue mission from the tick handler: while isBlipCreated is false,
 * the next tick sets it and calls StartMission, which blocks through Wait loops until the mission
 * ends. StartMission places a giver ped, waits for the player, hands out a truck and a stun gun,
 * and spawns a random animal at one of twelve points. It then walks the player through the
 * capture, a faded transfer into the truck and the delivery. Only a successful delivery clears the
 * flag by itself; every other ending needs the Insert key to start again. A once-only reward near
 * eastertrigger is checked on every tick.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Drawing;
using System.Linq;

#endregion

public partial class WildlifeRescue : Script
{
    /// <summary>
    /// Sets the model names and coordinates, then hooks the events; leaving isBlipCreated false
    /// makes the first tick start a mission.
    /// </summary>
    public WildlifeRescue()
    {
        ryan = "s_m_y_sheriff_01";
        chim = "a_c_chimp";
        veh = "Bison";
        isBlipCreated = false;
        easter1found = false;
        // bliploc is both the start point (player within 2.8 units) and the delivery point (player
        // within 5 units).
        bliploc = new Vector3(1426.1f, 1099.6f, 114.3f);
        vehspn = new Vector3(1412.6f, 1119.2f, 114.8f);
        chimpspwn = new Vector3(1464.6f, 1139.1f, 114.3f);
        // A player within 2 units of this point triggers the dancing ped, which spawns at
        // chimpspwn rather than here.
        eastertrigger = new Vector3(1463.991f, 1132.316f, 114.324f);

        // Twelve candidate animal spawns; StartMission picks one of them at random for each run.
        animalspwn1 = new Vector3(1139.1f, 1893.9f, 65.5f);
        animalspwn2 = new Vector3(2505.438f, 363.901f, 115.196f);
        animalspwn3 = new Vector3(705.061f, 651.396f, 128.911f);
        animalspwn4 = new Vector3(-2351.678f, 266.683f, 165.246f);
        animalspwn5 = new Vector3(-112.146f, 1910.82f, 196.867f);
        animalspwn6 = new Vector3(1663.972f, -11.657f, 173.775f);
        animalspwn7 = new Vector3(-479.107f, 1101.558f, 325.855f);
        animalspwn8 = new Vector3(-136.569f, -993.970f, 27.275f);
        animalspwn9 = new Vector3(-1150.720f, -1054.748f, 2.150f);
        animalspwn10 = new Vector3(1700.705f, 4913.778f, 42.078f);
        animalspwn11 = new Vector3(335.264f, -2082.223f, 19.300f);
        animalspwn12 = new Vector3(1725.845f, -1605.289f, 112.496f);

        Tick += onTick;
        KeyUp += onKeyUp;
        KeyDown += onKeyDown;
    }

    /// <summary>
    /// StartMission runs inside this handler and returns only when the mission ends, so the easter
    /// egg check below runs only on ticks after that.
    /// </summary>
    void onTick(object sender, EventArgs e)
    {
        if (!isBlipCreated)
        {
            // The flag is set before the call so that later ticks don't start a second mission;
            // only the success path and the Insert key clear it.
            isBlipCreated = true;//aferwards it is set to false to restart the mission again.                
            StartMission();
        }

        // easter1found makes the reward once-only; nothing here resets it.
        if (Game.Player.Character.Position.DistanceTo(eastertrigger) <= 2 && !easter1found)
        {
            var dancechim = World.CreatePed(chim, chimpspwn);
            dancechim.Task.PlayAnimation("mini@strip_club@pole_dance@pole_dance1", "pd_dance_01", 8.0f, -1, true, -1.0f);
            Wait(2000);
            UI.Notify("Congratulations, you found the easter egg. Oh and don't worry about him, he just likes dancing.");
            easter1found = true;
            Game.Player.Money += 100000;
            UI.Notify("Amount credited: $100000");
        }
    }

    void onKeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Insert clears the flag on key release, so the next tick runs StartMission again.
    /// </summary>
    void onKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Insert)
        {
            isBlipCreated = false;
        }
    }

    /// <summary>
    /// Drives the whole mission as one blocking sequence: every Wait(0) loop polls a condition once
    /// per frame, and each ending removes the blips and peds it created.
    /// </summary>
    public void StartMission()
    {
        var spnpoints = new List<Vector3>();
        spnpoints.Add(animalspwn1);
        spnpoints.Add(animalspwn2);
        spnpoints.Add(animalspwn3);
        spnpoints.Add(animalspwn4);
        spnpoints.Add(animalspwn5);
        spnpoints.Add(animalspwn6);
        spnpoints.Add(animalspwn7);
        spnpoints.Add(animalspwn8);
        spnpoints.Add(animalspwn9);
        spnpoints.Add(animalspwn10);
        spnpoints.Add(animalspwn11);
        spnpoints.Add(animalspwn12);
        // Random.Next(0, Count) excludes the upper bound, so with twelve points the index runs
        // from 0 to 11.
        var rndm = new Random();

        // Each of the three models appears twice, so each has a one-in-three chance.
        var animallist = new List<string>();
        animallist.Add("a_c_coyote");
        animallist.Add("a_c_mtlion");
        animallist.Add("a_c_boar");
        animallist.Add("a_c_mtlion");
        animallist.Add("a_c_boar");
        animallist.Add("a_c_coyote");
        var animrandom = new Random();

        Blip ryanblip = World.CreateBlip(bliploc);
        Function.Call(Hash.SET_BLIP_SPRITE, ryanblip.Handle, 137);
        ryanblip.Color = BlipColor.Green;
        Ped ryanpolice = World.CreatePed(ryan, bliploc);
        ryanpolice.Task.UseMobilePhone();      
        ryanpolice.Health = 50;

        UI.Notify("Wildlife Rescue Missions By SampleModder V0.4");

        // Polls every frame until the player stands within 2.8 units of bliploc.
        while (bliploc.DistanceTo(Game.Player.Character.Position) > 2.8f)
        {//when player is close to the mission giver start.
            Wait(0);
        }

        // After four seconds the giver must be alive and not fighting; otherwise the final branch
        // ends the run.
        Wait(4000);
        if (ryanpolice.IsAlive && !(ryanpolice.IsInCombat))
        {
            // Control is taken away for the intro messages and given back at the later
            // CanControlCharacter = true.
            Game.Player.CanControlCharacter = false;
            ryanpolice.Task.PutAwayMobilePhone();
            UI.Notify("Ryan: Hey! My name is Ryan and I am the head of the Los Santos Wildlife Rescue Agency.");
            Wait(4000);
            var truck = World.CreateVehicle(veh, vehspn);
            truck.CustomPrimaryColor = Color.White;
            truck.CustomSecondaryColor = Color.White;
            truck.NumberPlate = "LSWLR";
            UI.Notify("Sorry if I told you that already.I have short term memory loss, but anyway to the point,");
            Wait(4000);
            UI.Notify("we've got reports of a wild animal roaming around.  I want you to catch and bring the animal back,");
            Wait(4000);
            UI.Notify("alive.You will be paid after you complete the mission. Good luck! Also, please try to not die.");
            Wait(4000);
            // The stun gun comes with 100 rounds, and weapon switching stays locked until an
            // ending sets it back.
            player.Weapons.Give(WeaponHash.StunGun, 100, true, true);
            player.CanSwitchWeapons = false;
            Blip trkblip = truck.AddBlip();
            Function.Call(Hash.SET_BLIP_SPRITE, trkblip.Handle, 198);
            UI.Notify("You can only use a stun gun to catch the animal. No lethal fire arms. Period.");
            Game.Player.CanControlCharacter = true;
            Wait(1000);
            UI.Notify("Get into the rescue vehicle marked on the map. (White car icon dummy.)");
            // The animal isn't spawned until the player is inside the truck.
            while (!player.IsInVehicle(truck))
            {//strating mission.when player gets into the truck.
                Wait(0);
            }
            UI.Notify("Animal location is set in your GPS,catch it ASAP.Please for the sake of god Don't kill it");

            // Model and spawn point are chosen independently, so any animal can appear at any of
            // the points.
            var animal = World.CreatePed(animallist[animrandom.Next(0, animallist.Count)], spnpoints[rndm.Next(0, spnpoints.Count)]);
            animal.Task.WanderAround();
            animal.Health = 60;
            Blip animalpoint = animal.AddBlip();
            animalpoint.ShowRoute = true;
            // Waits until the player is within 4 units of the animal.
            while (animal.Position.DistanceTo(player.Position) > 4f)
            {//strating mission.when player is close to the animal.
                Wait(0);
            }
            Wait(3000);
            // Exits either when the animal starts running or when it dies; a death here leads to
            // the else branch below.
            while (animal.IsRunning == false && animal.IsAlive)
            {
                Wait(0);
            }
            if (animal.IsAlive)
            {
                // The animal is killed outright, while the message calls it knocked out; its map
                // blip is removed at the same time.
                animal.Kill();
                animalpoint.Remove();
                UI.Notify("Go near and catch him before he wakes up!");
                // Waits until the player is within 1.5 units of the body.
                while (animal.Position.DistanceTo(Game.Player.Character.Position) > 1.5f)
                {//straing mission. when the player is close to the animal corpse.                                
                    Wait(0);
                }//aferwards, when player is close to creature's corpse.player is put in the truck with the creature.                
                player.Task.PlayAnimation("anim@mp_snowball", "pickup_snowball", 8.0f, -1, false, -1.0f);//picks up the animal.
                Wait(500);
                Game.FadeScreenOut(1000);
                Wait(1000);
                // During the fade the truck is moved 5 units ahead of the player and snapped to
                // the nearest street, and the player is then warped into the driver seat.
                truck.Position = player.Position + player.ForwardVector * 5;
                truck.PlaceOnNextStreet();
                player.Task.WarpIntoVehicle(truck, VehicleSeat.Driver);
                Wait(1000);
                // Puts the animal 1.2 units behind the player and 0.4 units up, so it rests on the
                // truck behind the driver.
                animal.Position = player.Position - player.ForwardVector * 1.2f + new Vector3(0, 0, 0.4f);//when player is in the truck with the creature. (fading effect).
                Game.FadeScreenIn(2000);
                UI.Notify("Let's take him back");
                Wait(1000);
                Blip delivery = World.CreateBlip(bliploc);
                delivery.Color = BlipColor.Blue;
                delivery.ShowRoute = true;
                Wait(10000);
                UI.Notify("Don't let the animal fall of the truck");
                // The player must be back in the truck before the distance to the giver is
                // checked.
                while (!player.IsInVehicle(truck))
                {//waits until the player is in the truck.
                    Wait(0);
                }
                while (player.Position.DistanceTo(bliploc) > 5f)//when player is close to the location's blip.
                {
                    Wait(0);
                }
                // Success means the animal is within 10 units of the player on arrival; an animal
                // that fell off and lies 15 units back fails.
                if (animal.Position.DistanceTo(player.Position) < 10)
                {//if the player took the animal to the mission giver.                    
                    UI.Notify("Ryan:Yay!You caught him!Thanks a lot!Now I know who to call.Yep, you guessed right:Ghostbusters.");
                    UI.Notify(" Haha, here's your pay: $3000,come see me again. Remember: Gotta catch 'em all!");
                    Wait(2000);
                    Game.Player.Money += 3000;
                    Wait(3000);
                    player.CanSwitchWeapons = true;
                    trkblip.Remove();
                    ryanblip.Remove();
                    animalpoint.Remove();
                    animal.Delete();
                    ryanpolice.Delete();
                    delivery.Remove();
                    Wait(4000);
                    // This is the only ending that clears the flag by itself, so a new mission
                    // starts on the next tick.
                    isBlipCreated = false;//afterwards a new mission is started on the next tick.

                }
                else//if the player didn't take the animal to the mission giver.
                {
                    UI.Notify("Ryan (*pissedoff*): Where the fuck is the animal?!? I fucking knew you would suck! Get out of my fucking face!");
                    Wait(2000);
                    player.CanSwitchWeapons = true;
                    trkblip.Remove();
                    ryanblip.Remove();
                    animalpoint.Remove();
                    animal.Delete();
                    ryanpolice.Delete();
                    delivery.Remove();
                    Wait(2000);
                    Wait(2000);
                    // The flag stays true here, so no new mission starts until Insert is pressed.
                    UI.Notify("Press Insert to restart the mission, just make sure you bring the animal next time.");
                }
            }
            else//if animal is killed.
            {
                // HasBeenDamagedBy sorts out whose kill it was, which picks the message to show.
                if (animal.HasBeenDamagedBy(player))//if animal is killed by player.
                {
                    UI.Notify("You killed him :'( how could you ?");
                    player.CanSwitchWeapons = true;
                    Wait(2000);
                    trkblip.Remove();
                    ryanblip.Remove();
                    animalpoint.Remove();
                    animal.Delete();
                    ryanpolice.Delete();
                    Wait(2000);
                    UI.Notify("Press Insert to restart the mission, just make sure not to kill the animal next time.");

                }
                else//if the animal is killed by someone else.
                {
                    UI.Notify("You were late, the animal was killed by someone else. R.I.P.");
                    player.CanSwitchWeapons = true;
                    Wait(2000);
                    trkblip.Remove();
                    ryanblip.Remove();
                    animalpoint.Remove();
                    animal.Delete();
                    ryanpolice.Delete();
                    Wait(2000);
                    UI.Notify("Press Insert to restart the mission");
                }
            }
        }
        else//if player fights the mission giver and bullies him.
        {
            // On this branch no truck or animal exists yet; the giver ped is deleted after five
            // seconds, and the easter egg check runs once StartMission returns.
            UI.Notify("You aren't supposed to fight or kill him genius! Geez people these days!");
            UI.Notify("Press Insert to restart the mission. Just make sure you don't fuck up next time!");
            UI.Notify("Easter egg unlocked. Find it before restarting the mission for a reward. Location? Search the area lazy ;]");
            ryanblip.Remove();
            Wait(5000);
            ryanpolice.Delete();
        }
    }
}
