/*
 * Builds Rhino solids for a Grasshopper definition: a wall from plan outlines, and hollow pipes
 * with fittings from centerline curves. InstaDesign_Cls takes the largest closed outline as the
 * outer face, extrudes every outline upward by the ceiling height and subtracts the inner
 * extrusions from the outer one. PipeSol_Cls reads per-curve diameter, wall thickness and fitting
 * length from pattern strings. For each reference curve it builds tube segments and kink fittings
 * in parallel, each as an outer pipe minus an inner pipe, and writes a text report. Results come
 * back as three DataTrees whose first path index is the curve index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;


using Serilog;

using Grasshopper;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;

using RhinoMath = Rhino.RhinoMath;
using Math = System.Math;
using Grasshopper.Kernel.Parameters;
using Rhino.Commands;
using Rhino.Geometry.Collections;
using PrivoTo.BK_Base_Classes;
using PrivoTo.BK_Special_Classes;
using PrivoTo.Specials_Globals;

namespace PrivoTo.BK_Solution_Classes
{
    internal class InstaDesign_Cls
    {
        public List<Curve> BoundaryCurves { get; set; }
        public double CeilingHeight { get; set; }

        public InstaDesign_Cls(List<Curve> boundaryCurves, double ceilingHeight)
        {
            BoundaryCurves = boundaryCurves;
            CeilingHeight = ceilingHeight;
        }

        /// <summary>
        /// Picks the outer outline by area, extrudes it and each other outline up by CeilingHeight
        /// through Fillet_Extrud_Cap, and returns the first Brep of the Boolean difference.
        /// </summary>
        public Brep CreateWall()
        {
            Curve maxAreaCurve = null;
            List<Curve> cavityCurves = new List<Curve>();
            // Area is 0 for a null curve or when the mass computation returns null. Because
            // OrderByDescending is stable, two closed outlines of equal area resolve to the
            // earlier one in the list.
            var maxArea = BoundaryCurves
                .Select((c, index) => new
                {
                    Curve = c,
                    Index = index,
                    Area = c == null ? 0 : AreaMassProperties.Compute(c)?.Area ?? 0
                })
                .Where(x => x.Curve != null && x.Curve.IsClosed)
                .ToList()
                .OrderByDescending(x => x.Area)
                .FirstOrDefault();

            // With no closed outline, maxAreaCurve stays null, and every non-null curve becomes a
            // cavity.
            if (maxArea !=  null)
            {
                maxAreaCurve = maxArea.Curve;
            }

            // Every curve except the outer one is treated as an opening, including open curves
            // that were filtered out of the ranking; null curves are skipped.
            for (int i = 0; i < BoundaryCurves.Count; i++)
            {
                if (BoundaryCurves[i] != null && BoundaryCurves[i] != maxAreaCurve)
                {
                    cavityCurves.Add(BoundaryCurves[i]);
                }
            }

            // Builds planar Breps from all outlines and throws them away; the wall below does not
            // need them, so outlines that give none do not stop it.
            _ = Brep.CreatePlanarBreps(BoundaryCurves, MyTolerance.ModelTolerance);

            var maxAreaBrep = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(maxAreaCurve, Vector3d.ZAxis, CeilingHeight, 0);
            var cavityBreps = new List<Brep>();
            foreach (var cavity in cavityCurves)
            {
                Brep cavityBrep = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(cavity, Vector3d.ZAxis, CeilingHeight, 0);
                cavityBreps.Add(cavityBrep);
            }
            // Only the first piece of the difference is returned. If the subtraction splits the
            // wall into several solids, the rest are dropped.
            Brep finalBrep = Brep.CreateBooleanDifference(new List<Brep> { maxAreaBrep }, cavityBreps, MyTolerance.ModelTolerance)[0];
            return finalBrep;
        }
    }



    internal class PipeSol_Cls
    {
        public string PipeDiameter { get; set; }
        public string PipeWallThickness { get; set; }
        public string FittingLength { get; set; }


        public PipeSol_Cls(string pipeDiameter, string pipeWallThickness, string fittingLength)
        {
            PipeDiameter     = pipeDiameter;
            PipeWallThickness = pipeWallThickness;
            FittingLength    = fittingLength;
        }

        public (DataTree<Brep> Pipe, DataTree<Brep> Fittings, DataTree<string> SegmentLenght) CreatePipe(List<Curve> referenceCurve)
        {
            var PipesTree = new DataTree<Brep>();
            var FittingsTree = new DataTree<Brep>();
            var SegmentLenghtTree = new DataTree<string>();
            // The three parsed lists are indexed by curve number i below, so each must hold at
            // least referenceCurve.Count values.
            List<double> pickedPipeDiameter = PatternParser.ParseIntDoublePattern(PipeDiameter, referenceCurve.Count);
            List<double> pickedPipeWallThickness = PatternParser.ParseIntDoublePattern(PipeWallThickness, referenceCurve.Count);
            List<double> pickedFittingLength = PatternParser.ParseIntDoublePattern(FittingLength, referenceCurve.Count);

            for (int i = 0; i < referenceCurve.Count; i++)
            {

                // Shorten pipes
                double shortenLenght = pickedPipeDiameter[i] / Math.Sqrt(2);
                // The trim length is the diameter divided by √2. For example, a diameter of 5
                // gives about 3.54, and that length is passed to ShortenSegments_Cls.Process for
                // this curve.
                List<Curve> shortSegmentCurves = ShortenSegments_Cls.Process(referenceCurve[i], shortenLenght, false);
                Brep[] pipesArray = new Brep[shortSegmentCurves.Count];
                string[] segmentLengthArray = new string[shortSegmentCurves.Count];

                // totalLength is shared by the parallel workers, so each addition happens under
                // lockObj. The loop bodies write only their own index j of the two arrays and need
                // no lock.
                double totalLength = 0;
                object lockObj = new object();
                // Parallel.For returns only after every segment is done, so i stays fixed for the
                // lambda and the arrays are complete when read below.
                _ = Parallel.For(0, shortSegmentCurves.Count, (j) =>
                {
                    var line = shortSegmentCurves[j];
                    var length = line.GetLength();

                    lock (lockObj)
                    {
                        totalLength += length;
                    }

                    // The diameter is multiplied by 10 for the label, and lengths are labelled in
                    // cm, so model units read as centimetres. For example, diameter 2.5 prints "ø
                    // - 25 mm".
                    segmentLengthArray[j] = $"{j + 1}. ø - {pickedPipeDiameter[i] * 10} mm. L = {Math.Round(length, 2)} cm";

                    // The inner solid has radius d/2, and the outer solid adds the wall thickness.
                    // Their difference is the tube wall.
                    Brep[] mSolid = Brep.CreatePipe(line, pickedPipeDiameter[i] / 2, true, PipeCapMode.Flat, false,
                        MyTolerance.ModelTolerance, MyTolerance.ModelTolerance);
                    Brep[] pipesOut = Brep.CreatePipe(line, (pickedPipeDiameter[i] / 2) + pickedPipeWallThickness[i], true, PipeCapMode.Flat, false,
                        MyTolerance.ModelTolerance, MyTolerance.ModelTolerance);
                    // Both solids are turned to face outward before subtraction so the Boolean
                    // treats them as closed volumes.
                    if (mSolid[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    {
                        mSolid[0].Flip();
                    }
                    if (pipesOut[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    {
                        pipesOut[0].Flip();
                    }
                    Brep[] resultBreps = Brep.CreateBooleanDifference(pipesOut, mSolid, MyTolerance.ModelTolerance);
                    if (resultBreps != null && resultBreps.Length != 0)
                    {
                        // Storing by index keeps the segments in curve order despite parallel
                        // execution. Segments whose difference fails stay null and are skipped
                        // when the tree is filled.
                        pipesArray[j] = resultBreps[0];
                    }
                });

                // Pipes use branch {i;0} and fittings use {i;1}. The report uses {i;0} too, but in
                // its own tree.
                var path = new GH_Path(i, 0);
                foreach (var pipe in pipesArray)
                {
                    if (pipe != null)
                    {
                        PipesTree.Add(pipe, path);
                    }
                }


                // Segments at kinks
                List<Point3d> intersectionPoints;
                List<double> angles;

                // Fitting segments come from the kinks of the original, unshortened curve, cut to
                // the parsed fitting length.
                List<Curve> fittingsSegments = SegmentsAtKinks_Cls.SegmentsAtKinks_(referenceCurve[i], pickedFittingLength[i], out intersectionPoints, out angles);
                Brep[] fittingsArray = new Brep[fittingsSegments.Count];
                _ = Parallel.ForEach(fittingsSegments.Select((line, index) => new { line, index }), pair =>
                {
                    Brep[] mSolid1 = Brep.CreatePipe(pair.line, pickedPipeDiameter[i] / 2, true, PipeCapMode.Flat, false, MyTolerance.ModelTolerance, 0.001);
                    // The fitting's outer radius gets an extra 0.25 beyond the pipe wall, so the
                    // fitting sleeve is thicker than the pipe it covers. Here the angle tolerance
                    // is a fixed 0.001 rather than the model tolerance.
                    Brep[] Pipe1 = Brep.CreatePipe(pair.line, (pickedPipeDiameter[i] / 2) + pickedPipeWallThickness[i] + 0.25, true, PipeCapMode.Flat, false, MyTolerance.ModelTolerance, 0.001);
                    if (mSolid1[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    {
                        mSolid1[0].Flip();
                    }
                    if (Pipe1[0].SolidOrientation != Rhino.Geometry.BrepSolidOrientation.Outward)
                    {
                        Pipe1[0].Flip();
                    }
                    Brep[] resultBreps1 = Brep.CreateBooleanDifference(Pipe1, mSolid1, MyTolerance.ModelTolerance);
                    if (resultBreps1 != null && resultBreps1.Length != 0)
                    {
                        fittingsArray[pair.index] = resultBreps1[0];
                    }
                });
                var path2 = new GH_Path(i, 1);
                foreach (var fiting in fittingsArray)
                {
                    if (fiting != null)
                    {
                        FittingsTree.Add(fiting, path2);
                    }
                }


                // Segment and Fitting data
                List<string> segmentInfo = segmentLengthArray.ToList();
                // The report lists one numbered line per segment, then three summary lines. The N
                // counts include segments whose Boolean failed.
                segmentInfo.Add("Total:");
                // totalLength is in cm and divided by 100 for metres. For example, segments of 120
                // and 230 give 350, shown as "L = 3.5 m.".
                segmentInfo.Add($" - Pipes:    ø - {pickedPipeDiameter[i] * 10} mm. N = {shortSegmentCurves.Count}, L = {Math.Round(totalLength/100, 2)} m.");
                segmentInfo.Add($" - Fittings: ø - {pickedPipeDiameter[i] * 10} mm. N = {fittingsSegments.Count}");

                var path3 = new GH_Path(i, 0);
                foreach (var segmentInfo1 in segmentInfo)
                {
                    SegmentLenghtTree.Add(segmentInfo1, path3);
                }

            }
            return (PipesTree, FittingsTree, SegmentLenghtTree);
        }
    }
}
