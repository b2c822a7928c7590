// Stand-in for ScriptHookVDotNet's calls into the game's natives, with the one native that the mod calls.
// In the game the real ScriptHookVDotNet.dll takes its place.
using System.Linq;

namespace GTA.Native
{
    public enum Hash
    {
        SET_BLIP_SPRITE
    }

    public sealed class InputArgument
    {
        internal readonly int value;

        InputArgument(int value)
        {
            this.value = value;
        }

        public static implicit operator InputArgument(int value) => new InputArgument(value);
    }

    public static class Function
    {
        // SET_BLIP_SPRITE (blip handle, sprite)
        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            // Unlike the real Function.Call, the hash is ignored.
            World.Blips.Single(b => b.Handle == arguments[0].value).Sprite = arguments[1].value;
        }
    }
}
