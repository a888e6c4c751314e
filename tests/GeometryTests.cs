/*
 * Checks Main's region operations and its line intersection. Union, intersection and difference
 * are run on outlines from Rect and on an outline with a hole; intersection is tested with and
 * without limiting the lines to their segments.
 */
using Cpl_Net;
using Xunit;

namespace NetCommands.Tests
{
	public class GeometryTests
	{
		/// <summary>
		/// Wraps the outline Main.gOutline builds from an X offset and a width into a Vertex2Array,
		/// the form the region calls take.
		/// </summary>
		static Vertex2Array Rect(double x, double w) { return new Vertex2Array(Main.gOutline(1, new Vector3d(x, 0, 0), w, 10)); }

		[Fact]
		public void RegionsJoinCutAndIntersect()
		{
			var res = new Vertex3Array();
			Assert.True(Main.gRegionUnion(Rect(0, 10), Rect(5, 10), ref res));
			Assert.Equal(1, res.len());
			Assert.Equal(1, res.getVertex2Array(0).len());
			// The union comes back as one region with one contour, whose largest X is checked to
			// six decimals.
			Assert.Equal(15, Main.gVlExtmaxX(res.getVertex2Array(0).getVertexArray(0)), 6);

			res = new Vertex3Array();
			Assert.True(Main.gRegionSect(Rect(0, 10), Rect(5, 10), ref res));
			Assert.Equal(5, Main.gVlExtmaxX(res.getVertex2Array(0).getVertexArray(0)), 6);

			res = new Vertex3Array();
			var hole = new Vertex2Array(Main.gOutline(0x16, new Vector3d(5, 5, 0), 2));
			Assert.True(Main.gRegionDiff(Rect(0, 10), hole, ref res));
			var withHole = res.getVertex2Array(0);
			// The difference gives one region of two contours: contour 0 contains (1,1), and
			// contour 1 contains (5,5) but not (1,1).
			Assert.Equal(2, withHole.len());
			var outer = withHole.getVertexArray(0);
			Assert.True(Main.gVlPtInside(outer, new Point3d(1, 1)));
			Assert.False(Main.gVlPtInside(withHole.getVertexArray(1), new Point3d(1, 1)));
			Assert.True(Main.gVlPtInside(withHole.getVertexArray(1), new Point3d(5, 5)));
		}

		[Fact]
		public void LinesIntersectOnlyWithinTheirSegmentsWhenAsked()
		{
			Point3d p = null;
			Assert.True(Main.inters(new Point3d(0, 0), new Point3d(10, 10), new Point3d(0, 10), new Point3d(10, 0), true, ref p));
			Assert.Equal(5, p.x, 9);
			// With the flag true, the segment (0,0)-(1,1) stops short of the crossing at (5,5), so
			// no point is found; with it false, the lines still meet.
			Assert.False(Main.inters(new Point3d(0, 0), new Point3d(1, 1), new Point3d(0, 10), new Point3d(10, 0), true, ref p));
			Assert.True(Main.inters(new Point3d(0, 0), new Point3d(1, 1), new Point3d(0, 10), new Point3d(10, 0), false, ref p));
			// The lines y=0 and y=1 are parallel and never meet, so even unlimited lines give
			// false.
			Assert.False(Main.inters(new Point3d(0, 0), new Point3d(1, 0), new Point3d(0, 1), new Point3d(1, 1), false, ref p));
		}
	}
}
