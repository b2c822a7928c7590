// Stand-in for ScriptHookVDotNet's GTA.Math; in the game the real ScriptHookVDotNet.dll takes its place.
namespace GTA.Math
{
    public struct Vector3
    {
        /// <summary>
        /// Private here, unlike ScriptHookVDotNet's public X, Y and Z fields.
        /// </summary>
        readonly float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float DistanceTo(Vector3 other)
        {
            var d = this - other;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float scale) => new Vector3(v.x * scale, v.y * scale, v.z * scale);
    }
}
