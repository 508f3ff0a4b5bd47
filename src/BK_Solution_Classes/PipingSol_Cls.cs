/*
 * Builds hollow pipe solids from the segments of a curve, plus fitting solids along the curves
 * that SegmentsAtKinks_Cls.SegmentsAtKinks_ returns for that curve, and a text report of segment
 * lengths. Every solid is made the same way: two capped pipes of different radius are created
 * along a curve, each is flipped to face outward, and the inner one is subtracted from the outer
 * to leave the wall. Fittings use the same bore as the pipes, but their outer radius is 0.25
 * larger than a pipe's. CreatePipe_ runs both loops in sequence, while CreatePipe_Concurrent runs
 * them in parallel into ConcurrentBag collections.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PrivoTo.BK_Base_Classes;
using Rhino.Geometry;

namespace PrivoTo.BK_Solution_Classes
{
    internal class PipingSol_Cls
    {
        /// <summary>
        /// Returns one wall solid per segment. A segment or fitting whose Boolean difference is
        /// null or empty is dropped without notice, so the output counts can be smaller than the
        /// input counts. The report lists one line per segment in segment order, followed by a
        /// final Total line.
        /// </summary>
        public static List<Brep> CreatePipe_(Curve curve, double diameter, double wallTickness, double fittingLength, out List<Brep> fittings, out List<string> segmentLengths)
        {
            // DuplicateSegments splits a polycurve into its pieces, and a single line or arc
            // yields one segment, so pipes never run across a kink.
            List<Curve> curves = curve.DuplicateSegments().ToList();
            List<Brep> pipes = new List<Brep>();
            List<string> segmentLength = new List<string>();
            double totalLength = 0;
            // сегменты по два типа:

            // 1 - линия сегмента
            for (int i = 0; i < curves.Count; i++)
            {
                double length = curves[i].GetLength();
                totalLength += length;
                // The diameter is shown times 10 and labelled mm, and the length is labelled cm,
                // so the inputs are taken as centimetres; e.g. diameter 5 and length 123.456 give
                // "1. ø - 50 mm. L = 123.46 cm".
                segmentLength.Add($"{i + 1}. ø - {diameter * 10} mm. L = {Math.Round(length, 2)} cm");
                // The inner radius is the bore and the outer radius adds the wall; e.g. diameter 5
                // and wall 0.3 give radii 2.5 and 2.8, so the difference is a 0.3-thick tube.
                Brep[] pipeInner = Brep.CreatePipe(curves[i], (diameter / 2), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);
                Brep[] pipeOuter = Brep.CreatePipe(curves[i], (diameter / 2 + wallTickness), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);


                //проверь если труба не верно ориентированна то переверни
                if (pipeInner[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                {
                    // Both solids must face outward so the Boolean difference treats each as the
                    // closed volume it encloses rather than its complement.
                    pipeInner[0].Flip();
                }
                if (pipeOuter[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                {
                    pipeOuter[0].Flip();
                }


                // Subtracting the inner solid from the outer leaves the tube wall; index 0 is used
                // only when the result is non-empty.
                Brep[] ring = Brep.CreateBooleanDifference(
                        pipeOuter,
                        pipeInner,
                        Specials_Globals.MyTolerance.ModelTolerance);
                if (ring != null && ring.Length > 0)
                {
                    pipes.Add(ring[0]);
                }
            }

            // 2 - фитинги
            // извлекаем точки изломов 
            List<Point3d> centers;
            List<double> bendingAngles;
            // Fittings are built from the curves returned here, not from the pipe segments, so
            // their placement and length depend on fittingLength and on how that method finds
            // kinks.
            List<Curve> straightLines = SegmentsAtKinks_Cls.SegmentsAtKinks_(
                curve,
                fittingLength,
                out centers,
                out bendingAngles
            );

            //фитинги в трубу 
            List<Brep> fittings_ = new List<Brep>();

            // This line is added before the loop below and after all segment lines. N is the count
            // before this line is added, so it equals the number of segments. totalLength is in
            // centimetres, and dividing by 100 gives metres; e.g. 350 becomes "L = 3.5 m".
            segmentLength.Add($" Total: ø - {diameter * 10} mm. N = {segmentLength.Count}, L = {Math.Round((totalLength / 100), 2)} m.");

            foreach (Curve line in straightLines)
            {//цельная труба
                Brep[] fittingInner = Brep.CreatePipe(line, (diameter / 2), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);
                // Adding 0.25 to the outer radius makes the fitting sit outside the pipe wall,
                // while its bore matches the pipe; e.g. diameter 5 and wall 0.3 give an outer
                // radius of 3.05 against the pipe's 2.8.
                Brep[] fittingOuter = Brep.CreatePipe(line, (diameter / 2 + wallTickness + 0.25), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);
                //проверь если труба не верно ориентированна то переверни
                if (fittingInner[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                {
                    fittingInner[0].Flip();
                }
                if (fittingOuter[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                {
                    fittingOuter[0].Flip();
                }


                Brep[] fitting = Brep.CreateBooleanDifference(
                        fittingOuter,
                        fittingInner,
                        Specials_Globals.MyTolerance.ModelTolerance);
                if (fitting != null && fitting.Length > 0)
                {
                    fittings_.Add(fitting[0]);
                }
            }
            // The out parameters are assigned only here at the end, after both loops have
            // finished.
            fittings = fittings_;
            segmentLengths = segmentLength;
            return pipes;
        }

        /// <summary>
        /// Produces the same three outputs as CreatePipe_, but builds segments and fittings on
        /// parallel threads. Enumerating a ConcurrentBag has no guaranteed order, so the pipes, the
        /// fittings and the report lines, including the Total line, can come back in any order.
        /// </summary>
        public static List<Brep> CreatePipe_Concurrent(Curve curve, double diameter, double wallThickness, double fittingLength, out List<Brep> fittings, out List<string> segmentLengths)
        {
            Curve[] segmentsOfCurve = curve.DuplicateSegments();
            ConcurrentBag<Brep> pipes = new ConcurrentBag<Brep>();
            ConcurrentBag<string> segmentLength = new ConcurrentBag<string>();
            double totalLength = 0;

            // Parallelize the creation of pipes for each curve segment
            Parallel.For(0, segmentsOfCurve.Length, i =>
            {
                var segment = segmentsOfCurve[i];
                double length = segment.GetLength();

                // ConcurrentBag.Add is thread-safe on its own, but totalLength += length is a
                // read-modify-write on a captured local. It must stay inside the lock, or parallel
                // updates can be lost.
                lock (segmentLength) // Ensure thread-safety when accessing shared resources
                {
                    totalLength += length;
                    segmentLength.Add($"{i + 1}. ø - {diameter * 10} mm. L = {Math.Round(length, 2)} cm");
                }

                Brep[] pipeInner = Brep.CreatePipe(segment, (diameter / 2), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);
                Brep[] pipeOuter = Brep.CreatePipe(segment, (diameter / 2 + wallThickness), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);

                // Ensure the orientation is correct
                if (pipeInner[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    pipeInner[0].Flip();
                if (pipeOuter[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    pipeOuter[0].Flip();


                Brep[] ring = Brep.CreateBooleanDifference(
                    pipeOuter,
                    pipeInner,
                    Specials_Globals.MyTolerance.ModelTolerance);

                if (ring != null && ring.Length > 0)
                {
                    pipes.Add(ring[0]);
                }
            });

            // This runs after Parallel.For has returned, so totalLength already holds every
            // segment. N is taken from the array length because the bag now holds only segment
            // lines.
            segmentLength.Add($" Total: ø - {diameter * 10} mm. N = {segmentsOfCurve.Length}, L = {Math.Round((totalLength / 100), 2)} m.");

            // Extract kink points and calculate fittings
            List<Point3d> centers;
            List<double> bendingAngles;
            List<Curve> straightLines = SegmentsAtKinks_Cls.SegmentsAtKinks_(curve, fittingLength, out centers, out bendingAngles);

            ConcurrentBag<Brep> fittings_ = new ConcurrentBag<Brep>();

            // Parallelize fitting creation
            Parallel.ForEach(straightLines, line =>
            {
                // Uses the same radii as the fittings in CreatePipe_, so both methods produce
                // matching geometry.
                Brep[] fittingInner = Brep.CreatePipe(line, (diameter / 2), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);
                Brep[] fittingOuter = Brep.CreatePipe(line, (diameter / 2 + wallThickness + 0.25), true, PipeCapMode.Flat, false, Specials_Globals.MyTolerance.ModelTolerance, 0.001);

                // Ensure the orientation is correct
                if (fittingInner[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    fittingInner[0].Flip();
                if (fittingOuter[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    fittingOuter[0].Flip();


                Brep[] fitting = Brep.CreateBooleanDifference(
                    fittingOuter,
                    fittingInner,
                    Specials_Globals.MyTolerance.ModelTolerance);

                if (fitting != null && fitting.Length > 0)
                {
                    fittings_.Add(fitting[0]);
                }
            });

            // The bags are copied into Lists for the out parameters and the return value, in
            // whatever order the bags enumerate.
            fittings = fittings_.ToList();
            segmentLengths = segmentLength.ToList();
            return pipes.ToList(); // Convert ConcurrentBag to List
        }
    }
}
