using GTA;
using GTA.Math;

public partial class WildlifeRescue
{
    string ryan, chim, veh;
    bool isBlipCreated, easter1found;
    /// <summary>
    /// Game.NewGame replaces Game.Player, and the tests call it after the mod is built.
    /// </summary>
    Ped player => Game.Player.Character;// the player's character now, not the one at load
    Vector3 bliploc, vehspn, chimpspwn, eastertrigger;
    Vector3 animalspwn1, animalspwn2, animalspwn3, animalspwn4, animalspwn5, animalspwn6;
    Vector3 animalspwn7, animalspwn8, animalspwn9, animalspwn10, animalspwn11, animalspwn12;
}
