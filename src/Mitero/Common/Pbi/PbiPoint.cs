/*
 * Represents a 3D point with double coordinates. The three-argument constructor also builds two
 * strings: Hash, with each coordinate rounded to five decimals, and Point, as "X;Y" in the
 * invariant culture. Only Point carries JsonProperty under opt-in serialization, so it is the only
 * member written to JSON. Setting X, Y or Z afterwards does not rebuild either string.
 */
using System;
using Newtonsoft.Json;

namespace Mitero.Common.Pbi
{
    [JsonObject(MemberSerialization.OptIn)]
    public class PbiPoint : IComparable<PbiPoint>
    {
        public PbiPoint()
        {

        }

        public PbiPoint(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;

            // For example, (1.234567, 2, 0) gives the Hash "1.23457/2/0".
            Hash = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}/{1}/{2}"
                , Math.Round(X, 5), Math.Round(Y, 5), Math.Round(Z, 5));

            Point = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1}"
                , X, Y);
        }

        /// <summary>
        /// The object initializer bypasses the three-argument constructor, so Hash and Point stay
        /// null.
        /// </summary>
        public static PbiPoint Zero { get { return new PbiPoint { X = 0, Y = 0, Z = 0 }; } }
        [JsonProperty]
        public string Point { get; set; }
        public string Hash { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// Orders points by X, then Y, then Z, and returns 0 only when all three are exactly equal.
        /// </summary>
        public int CompareTo(PbiPoint other)
        {
            if (X == other.X)
            {
                if (Y == other.Y)
                {
                    if (Z == other.Z)
                    {
                        return 0;
                    }
                }
            }

            if (X != other.X)
            {
                return X < other.X ? -1 : 1;
            }

            if (Y != other.Y)
            {
                return Y < other.Y ? -1 : 1;
            }

            if (Z != other.Z)
            {
                return Z < other.Z ? -1 : 1;
            }

            return 1;
        }

    }
}
