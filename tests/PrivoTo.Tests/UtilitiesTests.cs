/*
 * Checks the utility components by solving each through Solver.Licensed (or, for the licence case,
 * Host.Program.Solve) with name=value inputs and comparing the outputs read by index. Small static
 * helpers turn outputs into comparable arrays: a union bounding box, X coordinates, curve lengths
 * and start/end X pairs, each rounded to 6 decimals so floating noise does not break exact
 * equality. Most tests work on a 100 long line along X or on a bent polyline, so expected numbers
 * can be traced by hand. The final two theories check that each mistake the components detect ends
 * the solve with one error or one warning and no output data.
 */
using PrivoTo.Specials_Globals;
using Rhino.Geometry;
using Xunit;

namespace PrivoTo.Tests
{
    /// <summary>The seventeen components of Panels/Utilities, each on its try of jobs.md, then the mistakes their code checks.</summary>
    public class UtilitiesTests
    {
        /// <summary>
        /// A straight line from x = 0 to 100, so lengths, X coordinates and curve parameters read
        /// alike.
        /// </summary>
        const string Line100 = "0,0,0;100,0,0";
        /// <summary>
        /// Three 10 long legs, with kinks at (10,0,0) and (10,10,0), which are polyline parameters
        /// 1 and 2.
        /// </summary>
        const string Bent = "0,0,0;10,0,0;10,10,0;20,10,0";

        static BoundingBox Union(IEnumerable<GeometryBase> items)
        {
            // Starting from BoundingBox.Empty lets the first Union take the item's box as it is;
            // with no items the empty box is returned.
            var box = BoundingBox.Empty;
            foreach (var item in items) box.Union(item.GetBoundingBox(true));
            return box;
        }

        static void Box(BoundingBox box, double x0, double y0, double z0, double x1, double y1, double z1)
        {
            // Rounding to 6 decimals absorbs solver noise such as 158.666667 for 476/3.
            Assert.Equal(new[] { x0, y0, z0, x1, y1, z1 },
                new[] { box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z }.Select(v => Math.Round(v, 6)));
        }

        static double[] Xs(IEnumerable<Point3d> points) => points.Select(p => Math.Round(p.X, 6)).ToArray();

        static double[] Lengths(IEnumerable<Curve> curves) => curves.Select(c => Math.Round(c.GetLength(), 6)).ToArray();

        /// <summary>
        /// Lines along X are compared by their start and end X only; Y and Z are left out.
        /// </summary>
        static (double, double)[] Spans(IEnumerable<Curve> curves) =>
            curves.Select(c => (Math.Round(c.PointAtStart.X, 6), Math.Round(c.PointAtEnd.X, 6))).ToArray();

        [Fact]
        public void ConstructASlabRefusesWithoutALicence()
        {
            // Solving through Host.Program.Solve instead of Solver.Licensed runs without a
            // licence, so the component must stop with SharedStates.ValidationMessage and produce
            // nothing.
            var slab = Host.Program.Solve("Construct a Slab by Rails and Profile", "R1=0,0,0;100,0,0;100,50,0;0,50,0;0,0,0");
            Assert.Equal(new[] { SharedStates.ValidationMessage }, slab.Errors());
            Assert.Empty(slab.Params.Output[0].VolatileData.AllData(true));
        }

        [Fact]
        public void ConstructASlabLiftsTheOffsetRailOrSpansTwoRails()
        {
            const string rail = "R1=0,0,0;100,0,0;100,50,0;0,50,0;0,0,0";
            var one = Solver.Licensed("Construct a Slab by Rails and Profile", rail).Out<Brep>(0).Single();
            // A single rail is offset outward by 0.95 and the slab is 2 thick.
            Box(one.GetBoundingBox(true), -0.95, -0.95, 0, 100.95, 50.95, 2);
            var two = Solver.Licensed("Construct a Slab by Rails and Profile", rail, "R2=0,0,10;100,0,10;100,50,10;0,50,10;0,0,10").Out<Brep>(0).Single();
            // Two rails span the slab between them, from z = 0 to z = 10, with no offset.
            Box(two.GetBoundingBox(true), 0, 0, 0, 100, 50, 10);
            var profiled = Solver.Licensed("Construct a Slab by Rails and Profile", rail, "P=0,0,0;0,0,2");
            // A profile is refused with a warning rather than an error.
            Assert.Equal(new[] { "No slab was built: a profile curve is not supported here, or Rail 2 is not valid. Disconnect the profile or supply a valid Rail 2." }, profiled.Warnings());
        }

        [Theory]
        [InlineData(new[] { "uX=5", "uY=5" }, 15, 10)]                   // grows each span by the units
        [InlineData(new[] { "uX=20", "uY=0", "Y/N=true" }, 20, 5)]      // exact X span, Y left as it is
        [InlineData(new[] { "tPt=10,0,0", "uX=5", "uY=5" }, 15, 10)]     // toward a target: Y across it in XY
        public void Curve2DScaleByDistanceScalesAboutTheBasePoint(string[] inputs, double spanX, double spanY)
        {
            // The base rectangle is 10 by 5 from the origin, so each expected span is measured
            // from 0.
            var component = Solver.Licensed("Curve 2D Scale by Distance",
                new[] { "C=0,0,0;10,0,0;10,5,0;0,5,0;0,0,0", "bPt=0,0,0" }.Concat(inputs).ToArray());
            Box(component.Out<Curve>(0).Single().GetBoundingBox(true), 0, 0, 0, spanX, spanY, 0);
            // Outputs 1 and 2 report the resulting X and Y spans.
            Assert.Equal(spanX, component.Out<double>(1).Single(), 6);
            Assert.Equal(spanY, component.Out<double>(2).Single(), 6);
        }

        [Fact]
        public void DeconstructBrepListsAllPartsAndPicksByWrappedIndex()
        {
            // An axis-aligned 10 by 20 by 30 box has 6 faces, 12 edges and 8 vertices.
            var component = Solver.Licensed("Deconstruct Brep", "B=0,0,0;10,20,30", "I=7");
            Assert.Equal(6, component.Out<Brep>(0).Count);
            Assert.Equal(12, component.Out<Curve>(1).Count);
            Assert.Equal(8, component.Out<Point3d>(2).Count);
            Box(component.Out<Brep>(4).Single().GetBoundingBox(true), 10, 0, 0, 10, 20, 30);   // face 7 % 6 = 1
            // Index 7 is within range for the 12 edges, so no wrap applies here.
            var edge = component.Out<Curve>(5).Single();
            Assert.Equal(new Point3d(0, 20, 30), edge.PointAtStart);
            Assert.Equal(new Point3d(0, 0, 30), edge.PointAtEnd);
            // Index 7 is also below 8, so the last vertex is picked directly.
            Assert.Equal(new Point3d(0, 20, 30), component.Out<Point3d>(6).Single());
        }

        [Theory]
        [InlineData(new[] { "M=0", "S=10" }, new double[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 })]
        [InlineData(new[] { "M=1", "L/D=30" }, new double[] { 0, 30, 60, 90, 100 })]
        [InlineData(new[] { "M=4", "L=20|30" }, new double[] { 0, 20, 50, 100 })]
        [InlineData(new[] { "M=4", "L=64.1|10.1|25.8" }, new double[] { 0, 64.1, 74.2, 100 })]   // the lengths add up to 99.99999999999999
        [InlineData(new[] { "M=0", "S=4", "Length Start=15" }, new double[] { 0, 15, 36.25, 57.5, 78.75, 100 })]
        public void DivideCurveWithOptionsGivesPointsTangentsAndSegmentsInStep(string[] inputs, double[] xs)
        {
            var component = Solver.Licensed("Divide Curve With Options", new[] { "C=" + Line100 }.Concat(inputs).ToArray());
            Assert.Equal(xs, Xs(component.Out<Point3d>(1)));
            // The line's parameters equal its X coordinates, so output 3 matches the points.
            Assert.Equal(xs, component.Out<double>(3).Select(t => Math.Round(t, 6)));
            // Each segment runs from one division point to the next, pairing xs with xs shifted by
            // one.
            Assert.Equal(xs.Zip(xs.Skip(1), (a, b) => (a, b)), Spans(component.Out<Curve>(0)));
            Assert.All(component.Out<Vector3d>(2), t => Assert.Equal(Vector3d.XAxis, t));
            // Every division point, both ends included, gets a tangent.
            Assert.Equal(xs.Length, component.Out<Vector3d>(2).Count);
        }

        [Theory]
        [InlineData(new[] { "S=2", "L=50" }, -50, 50)]
        [InlineData(new[] { "S=2|3", "L=50" }, -25, 25)]
        [InlineData(new[] { "CL=true" }, -100, 50)]
        public void ExtrudeCurveOnBothSidesCapsTheClosedCurve(string[] inputs, double z0, double z1)
        {
            var brep = Solver.Licensed("Extrude Curve On Both Sides",
                new[] { "C=0,0,0;10,0,0;10,10,0;0,10,0;0,0,0", "Cap Hole=true" }.Concat(inputs).ToArray()).Out<Brep>(0).Last();
            Assert.True(brep.IsSolid);
            Box(brep.GetBoundingBox(true), 0, 0, z0, 10, 10, z1);
        }

        [Fact]
        public void CheckCurveParallelismFindsTheNearParallelLinesAndStepsAroundThem()
        {
            // Against the X axis line: the first two are parallel at distances 3 and 4, the third
            // is parallel but at 20, and the last is diagonal.
            string[] inputs = { "CompareTo=" + Line100, "CompareWith=10,3,0;40,3,0 | 50,-4,0;70,-4,0 | 20,20,0;30,20,0 | 0,0,0;10,10,0" };
            var component = Solver.Licensed("Check Curve Parallelism With Options", inputs);
            // Only the curves at 3 and 4 are found, with lengths 30 and 20.
            Assert.Equal(new[] { 30.0, 20.0 }, Lengths(component.Out<Curve>(0)));
            Assert.Equal(new[] { 0.0, 0.0 }, component.Out<double>(1).Select(a => Math.Round(a, 6)));
            Assert.Equal(new[] { 3.0, 4.0 }, component.Out<double>(2).Select(d => Math.Round(d, 6)));
            Assert.Equal(new[] { 114.0 }, Lengths(component.Out<Curve>(3)));

            var subtractive = Solver.Licensed("Check Curve Parallelism With Options", inputs.Append("S=true").ToArray());
            // With S=true output 3 keeps what is left of the base line after removing the found
            // spans 10 to 40 and 50 to 70.
            Assert.Equal(new[] { (0.0, 10.0), (40.0, 50.0), (70.0, 100.0) }, Spans(subtractive.Out<Curve>(3)));

            // A closed CompareTo is taken segment by segment; every segment sees the curves as given.
            var closed = Solver.Licensed("Check Curve Parallelism With Options", "CompareTo=0,0,0;100,0,0;100,50,0;0,50,0;0,0,0",
                "CompareWith=10,3,0;40,3,0|97,10,0;97,30,0|60,52,0;20,52,0|20,20,0;30,20,0");
            // The three curves hugging the rectangle's sides are each found by their own segment,
            // returned with their original ends; the one at (20,20) is not.
            Assert.Equal(new[] { (new Point3d(10, 3, 0), new Point3d(40, 3, 0)), (new Point3d(97, 10, 0), new Point3d(97, 30, 0)), (new Point3d(60, 52, 0), new Point3d(20, 52, 0)) },
                closed.Out<Curve>(0).Select(c => (c.PointAtStart, c.PointAtEnd)));
            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, closed.Out<double>(1).Select(a => Math.Round(a, 6)));
        }

        [Fact]
        public void PanelingRectangularCutsGappedPanelsColumnByColumn()
        {
            var component = Solver.Licensed("Paneling Rectangular", "R=0,0,0;300,500,0");
            var panels = component.Out<Curve>(0);
            // The 300 by 500 rectangle becomes 5 columns by 3 rows.
            Assert.Equal(15, panels.Count);
            Assert.All(panels, p => Assert.True(p.IsClosed));
            // Widths: 5 x 50.4 + 4 x 12 = 300, and heights: 3 x 158.666667 + 2 x 12 = 500, so
            // panels are separated by 12 both ways.
            Box(panels[0].GetBoundingBox(true), 0, 0, 0, 50.4, 158.666667, 0);
            // The last panel is the top right one, which is what column by column ordering gives.
            Box(panels[^1].GetBoundingBox(true), 249.6, 341.333333, 0, 300, 500, 0);
            var planes = component.Out<Plane>(1);
            // The second plane starts at 50.4 + 12 = 62.4, the next column.
            Assert.Equal(new Point3d(62.4, 0, 0), planes[1].Origin);
            // The panel planes face down, with their Z axis along -Z.
            Assert.Equal(-Vector3d.ZAxis, planes[0].ZAxis);
        }

        [Fact]
        public void PolarArrayTurnsCopiesAboutThePlaneAndPushesThemOut()
        {
            const string box = "Geo=10,-1,0;12,1,2";
            var copies = Solver.Licensed("Polar Array (PrivoTo)", box, "C=0,0,0", "N=4", "A=360").Out<Brep>(0);
            Assert.Equal(4, copies.Count);
            // The box spans x 10 to 12; four quarter turns about the origin fill -12 to 12 in X
            // and Y.
            Box(Union(copies), -12, -12, 0, 12, 12, 2);
            var pushed = Solver.Licensed("Polar Array (PrivoTo)", box, "C=0,0,0", "N=4", "A=360", "R=5").Out<Brep>(0);
            // R=5 moves each copy outward by 5, so a centre at radius 11 ends at 16.
            Assert.All(pushed, b => Assert.Equal(16, new Vector3d(b.GetBoundingBox(true).Center) { Z = 0 }.Length, 6));
        }

        [Fact]
        public void PolarArrayArraysAPointLikeAnyGeometry()
        {
            var points = Solver.Licensed("Polar Array (PrivoTo)", "Geo=10,0,0", "C=0,0,0", "N=4").Out<Point3d>(0);
            // Four copies of a point over the default full turn land every 90 degrees; rounding to
            // 9 decimals clears the sine and cosine noise.
            Assert.Equal(new[] { new Point3d(10, 0, 0), new Point3d(0, 10, 0), new Point3d(-10, 0, 0), new Point3d(0, -10, 0) },
                points.Select(p => new Point3d(Math.Round(p.X, 9), Math.Round(p.Y, 9), Math.Round(p.Z, 9))));
        }

        [Theory]
        [InlineData(new string[0], new[] { 0, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1 })]
        [InlineData(new[] { "D=0,10", "C=2.5" }, new[] { 0, 2.5, 5, 7.5, 10 })]
        [InlineData(new[] { "D=0,0.3", "C=0.1" }, new[] { 0, 0.1, 0.2, 0.3 })]    // the end is kept where the sum of steps overshoots it
        public void RangeSplitsTheDomainByStepsOrByACustomStep(string[] inputs, double[] values)
        {
            var range = Solver.Licensed("Range (PrivoTo)", inputs).Out<double>(0);
            Assert.Equal(values, range.Select(v => Math.Round(v, 9)));
        }

        [Fact]
        public void RectangularArrayCopiesAlongColumnsAndRows()
        {
            // A 10 cube repeated in 3 columns and 2 rows gives 6 copies.
            var copies = Solver.Licensed("Rectangular Array (PrivoTo)", "Geo=0,0,0;10,10,10", "Rows=2", "C=3", "L=0").Out<Brep>(0);
            Assert.Equal(6, copies.Count);
            // A reach of 60 and 35 puts the last column at x = 50 and the second row at y = 25.
            Box(Union(copies), 0, 0, 0, 60, 35, 10);
        }

        [Fact]
        public void SegmentsAtKinksCentresAPieceOnEachJoint()
        {
            var component = Solver.Licensed("Segments At Kinks", "C=" + Bent, "L=4");
            var pieces = component.Out<Curve>(0);
            Assert.Equal(new[] { 4.0, 4.0 }, Lengths(pieces));
            // The joint at (10,0,0) gets a 4 long piece: 2 back along the first leg and 2 up the
            // second.
            Assert.Equal(0, pieces[0].PointAtStart.DistanceTo(new Point3d(8, 0, 0)), 9);
            Assert.Equal(0, pieces[0].PointAtEnd.DistanceTo(new Point3d(10, 2, 0)), 9);
            Assert.Equal(new[] { new Point3d(10, 0, 0), new Point3d(10, 10, 0) }, component.Out<Point3d>(1));
            // Output 2 gives the joints' polyline parameters.
            Assert.Equal(new[] { 1.0, 2.0 }, component.Out<double>(2).Select(t => Math.Round(t, 9)));
            // A joint nearer an end than L/2 keeps its piece, cut at that end.
            Assert.Equal(new[] { 22.0, 22.0 }, Lengths(Solver.Licensed("Segments At Kinks", "C=" + Bent, "L=24").Out<Curve>(0)));
        }

        [Fact]
        public void ShatterCurveWithGapLeavesAGapAtEachDivision()
        {
            var component = Solver.Licensed("Shatter Curve With Gap", "C=" + Line100, "N=5", "G=10", "B=true");
            // With B=true a gap of 10 is centred on every division point, ends included, so each
            // 20 long part keeps 10.
            Assert.Equal(new[] { (5.0, 15.0), (25.0, 35.0), (45.0, 55.0), (65.0, 75.0), (85.0, 95.0) }, Spans(component.Out<Curve>(0)));
            // Output 1 holds the six division points, 0 to 100 in steps of 20.
            Assert.Equal(new double[] { 0, 20, 40, 60, 80, 100 }, Xs(component.Out<Point3d>(1)));
            Assert.Equal(6, component.Out<double>(2).Count);
            var inner = Solver.Licensed("Shatter Curve With Gap", "C=" + Line100, "N=5", "G=10", "B=false").Out<Curve>(0);
            // With B=false only the four inner divisions get gaps: (100 - 4 x 10) / 5 = 12 per
            // piece.
            Assert.Equal(new[] { (0.0, 12.0), (22.0, 34.0), (44.0, 56.0), (66.0, 78.0), (88.0, 100.0) }, Spans(inner));
            // A closed curve does not repeat its end parameter: its last part is kept too.
            var closed = Solver.Licensed("Shatter Curve With Gap", "C=0,0,0;100,0,0;100,100,0;0,100,0;0,0,0", "N=4", "G=10").Out<Curve>(0);
            // The 400 perimeter has four divisions, all with a gap, so each part is 100 - 10 = 90.
            Assert.Equal(new[] { 90.0, 90, 90, 90 }, Lengths(closed));
        }

        [Fact]
        public void ShortenSegmentsTrimsEachSegmentKeepingOrCuttingTheOuterEnds()
        {
            // T=1 trims 1 from each inner end: the middle leg loses both ends (8), the outer legs
            // keep their outer ends (9).
            Assert.Equal(new[] { 9.0, 8.0, 9.0 }, Lengths(Solver.Licensed("Shorten Segments", "C=" + Bent, "T=1").Out<Curve>(0)));
            // B=true also trims the outer ends, so every leg becomes 8.
            Assert.Equal(new[] { 8.0, 8.0, 8.0 }, Lengths(Solver.Licensed("Shorten Segments", "C=" + Bent, "T=1", "B=true").Out<Curve>(0)));
        }

        [Theory]
        [InlineData(0, 10, 90)]
        [InlineData(1, 10, 100)]
        [InlineData(2, 0, 90)]
        public void SubCurveWithOptionsTrimsTheChosenEnds(int option, double x0, double x1)
        {
            var sub = Solver.Licensed("Sub-Curve With Options", "C=" + Line100, "L=10", $"O={option}").Out<Curve>(0).Single();
            Assert.Equal(new[] { (x0, x1) }, Spans(new[] { sub }));
        }

        [Fact]
        public void SweepAlongCurveStandsTheProfileAtTheRailStartAndCapsTheSweep()
        {
            // Two rails share the one profile: each sweep starts from the profile as given.
            var component = Solver.Licensed("Sweep Along Curve", "R-Crv=0,0,0;0,100,0|0,0,0;0,100,0",
                "P-Crv=-2.5,-2.5,0;2.5,-2.5,0;2.5,2.5,0;-2.5,2.5,0;-2.5,-2.5,0", "O-Pt=0,0,0", "C=true");
            // The square profile is stood up in the XZ plane at the rail start, since both rails
            // run along Y.
            Assert.All(component.Out<Curve>(0), c => Box(c.GetBoundingBox(true), -2.5, 0, -2.5, 2.5, 0, 2.5));
            var breps = component.Out<Brep>(1);
            Assert.Equal(2, breps.Count);
            // Each sweep runs the full 100 of its rail and is capped into a solid.
            Assert.All(breps, brep => Box(brep.GetBoundingBox(true), -2.5, 0, -2.5, 2.5, 100, 2.5));
            Assert.All(breps, brep => Assert.True(brep.IsSolid));
        }

        [Fact]
        public void TrimCurveByCurvesKeepsTheGapsBetweenTheCutters()
        {
            var pieces = Solver.Licensed("Trim Curve By Curve(s)", "C=" + Line100, "CC=20,0,0;30,0,0 | 60,0,0;70,0,0").Out<Curve>(0);
            // The cutters cover 20 to 30 and 60 to 70, so three pieces remain around them.
            Assert.Equal(new[] { (0.0, 20.0), (30.0, 60.0), (70.0, 100.0) }, Spans(pieces));
            // A cutter from the curve start leaves no empty piece before it.
            var fromStart = Solver.Licensed("Trim Curve By Curve(s)", "C=" + Line100, "CC=0,0,0;20,0,0 | 60,0,0;70,0,0");
            // AllData(false) counts nulls too, so exactly two items proves no empty piece was
            // written.
            Assert.Equal(2, fromStart.Params.Output[0].VolatileData.AllData(false).Count());
            Assert.Equal(new[] { (20.0, 60.0), (70.0, 100.0) }, Spans(fromStart.Out<Curve>(0)));
        }

        // ---- the mistakes the code itself reports ----

        [Theory]
        [InlineData("Divide Curve With Options", "Solution exception:Length of custom segments exceed of the length of curve", "C=" + Line100, "M=4", "L=60|60")]
        [InlineData("Shatter Curve With Gap", "Solution exception: The gap size is too large or the segment count is too high.\nConsider reducing one of them. (Parameter 'gap')", "C=" + Line100, "G=30")]
        [InlineData("Range (PrivoTo)", "Solution exception:Step size must be less than or equal to the length of the interval: 10.", "D=0,10", "C=20")]
        [InlineData("Check Curve Parallelism With Options", "Solution exception:Curve A must be a linear curve.", "CompareTo=0,0,0;10,0,0;10,10,0", "CompareWith=0,5,0;10,5,0")]
        [InlineData("Sub-Curve With Options", "Solution exception:Invalid trim option selected. (Parameter 'chooseOption')", "C=" + Line100, "L=10", "O=3")]
        public void MistakesStopTheSolveWithTheirError(string name, string error, params string[] inputs)
        {
            var component = Solver.Licensed(name, inputs);
            Assert.Equal(new[] { error }, component.Errors());
            // Every output must stay empty, even of nulls.
            Assert.All(component.Params.Output, p => Assert.Empty(p.VolatileData.AllData(true)));
        }

        [Theory]
        [InlineData("Extrude Curve On Both Sides", "Extrusion length must be a positive number", "C=0,0,0;10,0,0;10,10,0;0,10,0;0,0,0", "L=0")]
        [InlineData("Sub-Curve With Options", "Subtraction length is less or equal 0 or more than half of the input curve length.", "C=" + Line100, "L=60", "O=0")]
        [InlineData("Sub-Curve With Options", "Subtraction length is less or equal 0 or more than the input curve length.", "C=" + Line100, "L=100", "O=1")]
        public void MistakesStopTheSolveWithTheirWarning(string name, string warning, params string[] inputs)
        {
            var component = Solver.Licensed(name, inputs);
            Assert.Equal(new[] { warning }, component.Warnings());
            // A warning also stops the solve before any output is written.
            Assert.All(component.Params.Output, p => Assert.Empty(p.VolatileData.AllData(true)));
        }
    }
}
