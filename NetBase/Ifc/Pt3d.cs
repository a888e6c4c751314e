/*
 * A point with three double coordinates, built from a Cpl_Net Point3d or from raw values, with
 * value equality on exact coordinates.
 */
using Cpl_Net;

namespace NetBase.Ifc
{
    #region class Pt3d

    class Pt3d
    {
        #region properties

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; } 

        #endregion

        #region methods

        /// <summary>
        /// Copies the x, y and z fields of the given point.
        /// </summary>
        public Pt3d(Point3d bravatecPt)
        {
            this.X = bravatecPt.x;
            this.Y = bravatecPt.y;
            this.Z = bravatecPt.z;
        }

        public Pt3d(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        /// <summary>
        /// Objects of another type and a null argument are not equal to this point.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this == (obj as Pt3d);
        }

        /// <summary>
        /// Coordinates are compared exactly, with no tolerance: (1,2,3) and (1,2,3.0000001) differ.
        /// Two nulls are equal, and null never equals a point.
        /// </summary>
        public static bool operator ==(Pt3d left, Pt3d right)
        {
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return ReferenceEquals(left, right);
            if (left.X == right.X && left.Y == right.Y && left.Z == right.Z)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Mirrors ==: true as soon as any coordinate differs or exactly one side is null.
        /// </summary>
        public static bool operator !=(Pt3d left, Pt3d right)
        {
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return !ReferenceEquals(left, right);
            if (left.X != right.X || left.Y != right.Y || (left.Z != right.Z))
                return true;
            else
                return false;
        } 

        #endregion
    }

    #endregion
}
