/*
 * Checks three solution components (InstaDesign, Plumbing Piping and Road) by solving each through
 * Solver.Licensed with name=value inputs and reading its outputs by index. Geometry is judged by
 * bounding boxes rounded to three decimals, text by exact strings, and data trees by their branch
 * paths. The piping export test also redirects the process-wide console to capture what the
 * component prints, and reads the saved workbook with ClosedXML. The last theory checks that each
 * reported mistake becomes a single "Solution exception:" error and leaves every output empty.
 */
using ClosedXML.Excel;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino.Display;
using Rhino.Geometry;
using Xunit;

namespace PrivoTo.Tests
{
    /// <summary>08. Solutions: InstaDesign, Plumbing Piping (with its Excel export) and Road.</summary>
    public class SolutionsTests
    {
        /// <summary>
        /// Three closed outlines split by "|": a 1000 by 800 outer rectangle and two 470 by 760
        /// rooms inside it, divided at x = 490 to 510.
        /// </summary>
        const string Rectangles =
            "B=0,0,0;1000,0,0;1000,800,0;0,800,0;0,0,0|20,20,0;490,20,0;490,780,0;20,780,0;20,20,0|510,20,0;980,20,0;980,780,0;510,780,0;510,20,0";
        /// <summary>
        /// A straight 5000 long path along X; the Road tests measure lamp and sidewalk positions
        /// against it.
        /// </summary>
        const string Path = "Path Curve=0,0,0;5000,0,0";

        /// <summary>
        /// Takes the tight bounding box, rounds each coordinate to 3 decimals so tiny solver noise
        /// does not break the exact comparison, and checks all six numbers at once.
        /// </summary>
        static void AssertBox(Brep brep, double x0, double y0, double z0, double x1, double y1, double z1)
        {
            var box = brep.GetBoundingBox(true);
            Assert.Equal(new[] { x0, y0, z0, x1, y1, z1 },
                new[] { box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z }.Select(v => Math.Round(v, 3)));
        }

        [Fact]
        public void InstaDesignBuildsTheWallFromTheLargestOutlineAndASlabBelowAndAbove()
        {
            // H is the wall height and S the slab thickness: the wall rises from 0 to 320, one
            // slab sits from -10 to 0 and the other from 320 to 330.
            var component = Solver.Licensed("InstaDesign", Rectangles, "H=320", "S=10");
            Assert.Empty(component.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
            AssertBox(component.Out<Brep>(0).Single(), 0, 0, 0, 1000, 800, 320);
            var slabs = component.Out<Brep>(12);
            Assert.Equal(2, slabs.Count);
            AssertBox(slabs[0], 0, 0, -10, 1000, 800, 0);
            AssertBox(slabs[1], 0, 0, 320, 1000, 800, 330);
            // With no settings objects wired in, none of these outputs should hold data, not even
            // nulls.
            foreach (int empty in new[] { 1, 2, 4, 5, 6, 7, 9, 10 })
                Assert.Empty(component.Params.Output[empty].VolatileData.AllData(true));
        }

        [Fact]
        public void InstaDesignWithTheSettingsObjectsBuildsFramesFloorsCeilingsDoorsAndWindows()
        {
            // A 20 thick wall strip (the largest outline), a 1.8 m² room and a 1 m² room (dropped,
            // under 1.5 m²); the cutter [0] is a door, the other one a window.
            // The settings components are wired into InstaDesign as the start does it.
            var component = Solver.Licensed("Opening & Framing & Casing", "Has Fame=true", "+", "Flooring & Ceiling", "Ceiling?=true", "Preview=true",
                "+", "Door 001", "+", "Window 001", "+", "InstaDesign",
                "B=0,0,0;1000,0,0;1000,20,0;0,20,0;0,0,0|0,20,0;180,20,0;180,120,0;0,120,0;0,20,0|180,20,0;280,20,0;280,120,0;180,120,0;180,20,0",
                "C=50,10,0;140,10,0|300,10,0;400,10,0", "P=[0]", "H=300", "N=Hall", "OFC=@Opening & Framing & Casing:As Object OFC",
                "FC=@Flooring & Ceiling:As Object FC", "Dr=@Door 001:As Object", "Win=@Window 001:Obj");
            // Here even remarks must be absent, not just warnings.
            Assert.Empty(component.AllRuntimeMessages);

            AssertBox(component.Out<Brep>(0).Single(), 0, 0, 0, 1000, 20, 300);
            // Each cutter yields its own branch in output 1, so the door and the window give two.
            Assert.Equal(2, component.Params.Output[1].VolatileData.BranchesWithPaths().Count());
            var floor = component.Out<Brep>(4).Single().GetBoundingBox(true);
            // The floor covers only the kept room (x 0 to 180) and is 1.2 thick; the height is
            // rounded to 6 decimals because the addition can drift.
            Assert.Equal((0, 180, 1.2), (floor.Min.X, floor.Max.X, Math.Round(floor.Max.Z, 6)));
            AssertBox(component.Out<Brep>(6).Single(), 0, 20, 298.8, 180, 120, 300);
            // Door height = the casing offset 210 - (4 - 1.2 + 0.3), thickness = the rabbet 3.5.
            AssertBox(component.Out<Brep>(9).Single(), 53.1, 5, 0, 136.9, 8.5, 206.9);
            var window = component.Out<Brep>(10);
            Assert.NotEmpty(window);
            Assert.All(window, w => Assert.InRange(w.GetBoundingBox(true).Center.X, 300, 400));
            // The slab output stays empty in this setup, unlike the first test.
            Assert.Empty(component.Params.Output[12].VolatileData.AllData(true));

            var drawn = new StringWriter();
            component.DrawViewportWires(new GH_PreviewArgs(new DisplayPipeline(drawn)));
            // The viewport text is captured through the display pipeline writer; the room label is
            // placed at the room centre, (0+180)/2 = 90 and (20+120)/2 = 70.
            Assert.Contains("0 - Hall\nArea: 1.89 m²\" at 90,70,0", drawn.ToString());
        }

        [Fact]
        public void PipingReportsEachSegmentAndTheTotals()
        {
            // Three legs of 100, 80 and 60 along X, Y and Z meet at two corners.
            var component = Solver.Licensed("Plumbing Piping", "C=0,0,0;100,0,0;100,80,0;100,80,60");
            Assert.Empty(component.AllRuntimeMessages);
            // The reported lengths add up to 98.59 + 77.17 + 58.59 = 234.35 cm, shown as 2.34 m,
            // and the two corners give N = 2 fittings.
            Assert.Equal(new[]
            {
                "1. ø - 20 mm. L = 98.59 cm",
                "2. ø - 20 mm. L = 77.17 cm",
                "3. ø - 20 mm. L = 58.59 cm",
                "Total:",
                " - Pipes:    ø - 20 mm. N = 3, L = 2.34 m.",
                " - Fittings: ø - 20 mm. N = 2",
            }, component.Out<string>(2));
            // The report sits on branch {0;0} while the fittings sit on {0;1}, so the path itself
            // is checked, not only the items.
            Assert.Equal(new GH_Path(0, 0), component.Params.Output[2].VolatileData.BranchesWithPaths().Single().Path);
            var pipes = component.Out<Brep>(0);
            Assert.Equal(3, pipes.Count);
            // The pipe is a 1.3 radius tube along X, so its box runs from -1.3 to 1.3 in Y and Z.
            AssertBox(pipes[0], 0, -1.3, -1.3, 98.586, 1.3, 1.3);
            Assert.Equal(new GH_Path(0, 1), component.Params.Output[1].VolatileData.BranchesWithPaths().Single().Path);
            Assert.Equal(2, component.Out<Brep>(1).Count);
        }

        [Fact]
        public void PipingSavesTheWorkbookIntoTheFolderOrPrintsTheExportError()
        {
            // A fresh temporary folder keeps the test from meeting a workbook left behind by
            // another run.
            string folder = Directory.CreateTempSubdirectory().FullName;
            string file = System.IO.Path.Combine(folder, "PipeData.xlsx");
            // The console writer is shared by the whole process; it is swapped for a StringWriter
            // to read what the component prints.
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                // This call must run first: it writes PipeData.xlsx, which the second call then
                // uses as its folder and which is opened below.
                Solver.Licensed("Plumbing Piping", "C=0,0,0;100,0,0;100,80,0;100,80,60", $"Path={folder}", "Save=true");
                // File Path is a folder: given the .xlsx itself, the export into PipeData.xlsx/PipeData.xlsx fails.
                var failed = Solver.Licensed("Plumbing Piping", "C=0,0,0;100,0,0;100,80,0;100,80,60", $"Path={file}", "Save=true");
                // A failed export still leaves the geometry outputs filled.
                Assert.Equal(3, failed.Out<Brep>(0).Count);
            }
            finally
            {
                // Restoring in finally keeps later tests printing to the real console even when an
                // assertion above throws.
                Console.SetOut(console);
            }
            Assert.Contains("Data successfully exported to Excel.", printed.ToString());
            Assert.Contains("Error while exporting file: ", printed.ToString());

            // The workbook is opened after the console is restored; the using declaration releases
            // the file at the end of the test.
            using var workbook = new XLWorkbook(file);
            Assert.Equal(new[] { "Project Summary", "Detailed Data" }, workbook.Worksheets.Select(w => w.Name));
            var summary = workbook.Worksheet("Project Summary");
            Assert.Equal("RAMIFICATION 0 SUMMARY", summary.Cell(3, 1).GetString());
            Assert.Equal("2.34 m", summary.Cell(5, 3).GetString());
            // The summary rounds the first segment, 98.59 cm, to 0.99 m.
            Assert.Equal("1. Ø20mm | 0.99 m", summary.Cell(11, 1).GetString());
            var data = workbook.Worksheet("Detailed Data");
            Assert.Equal(new object[] { "1.", 20.0, 98.59 }, new object[] { data.Cell(3, 1).GetString(), data.Cell(3, 2).GetDouble(), data.Cell(3, 3).GetDouble() });
            // Row 7 holds the pipe totals (3 pieces, 2.34 m) and row 8 the fitting count of 2.
            Assert.Equal(new object[] { "Pipes", "2.34 m", 3.0 }, new object[] { data.Cell(7, 1).GetString(), data.Cell(7, 3).GetString(), data.Cell(7, 4).GetDouble() });
            Assert.Equal(2.0, data.Cell(8, 4).GetDouble());
        }

        [Fact]
        public void RoadSweepsOneBrepAlongAStraightPath()
        {
            var component = Solver.Licensed("Road", Path);
            Assert.Empty(component.AllRuntimeMessages);
            // The road body is 640 wide, centred on the path (y from -320 to 320), and 15 thick.
            AssertBox(component.Out<Brep>(0).Single(), 0, -320, 0, 5000, 320, 15);
            // Outputs 1 to 4 stay empty unless their options are switched on.
            foreach (int empty in new[] { 1, 2, 3, 4 })
                Assert.Empty(component.Params.Output[empty].VolatileData.AllData(true));

            // A lamp count of one puts a single lamp in the middle of the road.
            var lamp = Solver.Licensed("Road", Path, "L=true", "N=1");
            Assert.Empty(lamp.Errors());
            var span = BoundingBox.Empty;
            lamp.Out<Brep>(3).ForEach(b => span.Union(b.GetBoundingBox(true)));
            // The road is 5000 long, so the single lamp has to straddle its middle at 2500.
            Assert.InRange(span.Min.X, 2000, 2500);
            Assert.InRange(span.Max.X, 2500, 3000);
        }

        [Fact]
        public void RoadWithSidewalksAddsFourSectionsOnEachSide()
        {
            var sidewalks = Solver.Licensed("Road", Path, "S=true").Out<Brep>(2);
            Assert.Equal(8, sidewalks.Count);
            // Fill, inner curb, outer curb and top slab beside the road edge at y = 320, then their mirrors.
            AssertBox(sidewalks[0], 0, 335, 0, 5000, 445, 21.5);
            AssertBox(sidewalks[1], 0, 320, 0, 5000, 335, 25);
            AssertBox(sidewalks[2], 0, 445, 0, 5000, 460, 25);
            AssertBox(sidewalks[3], 0, 335, 21.5, 5000, 445, 23.5);
            // Index 5 is the mirror of index 1, the inner curb on the negative side.
            AssertBox(sidewalks[5], 0, -335, 0, 5000, -320, 25);
        }

        [Theory]
        [InlineData("Plumbing Piping", "Invalid input format", "C=0,0,0;100,0,0;100,80,0", "D=abc")]
        [InlineData("Road", "Choose proper number of lanes.", Path, "LC=4")]
        [InlineData("Road", "Please, provide an anchor point for a \"Custom lamp geometry\" in the slot \"Anchor Point\"", Path, "L=true", "CL=-10,-10,0;10,10,500")]
        public void SolutionsReportTheirCheckedMistakes(string name, string message, params string[] inputs)
        {
            var component = Solver.Licensed(name, inputs);
            // The message arrives with the "Solution exception:" prefix and must be the only
            // error.
            Assert.Equal(new[] { "Solution exception:" + message }, component.Errors());
            Assert.All(component.Params.Output, p => Assert.Empty(p.VolatileData.AllData(true)));
        }
    }
}
