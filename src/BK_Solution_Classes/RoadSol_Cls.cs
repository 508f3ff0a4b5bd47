/*
 * Builds the solid pieces of a road along a path curve: a swept road body, an optional two-piece
 * median barrier, optional sidewalks on both sides, optional street lamps and optional lane
 * markings, all returned through out parameters. Each piece is made the same way: a cross-section
 * is drawn in the perpendicular frame at the start of the path, or of an offset or dashed copy of
 * it, and swept along that curve by CreateFromSweep_Cls.ConstructSweep. The half-width worked out
 * first from the lane count and barrier flag places the road edges and sidewalks, and the same
 * lane width and barrier offset place the lane lines. The finished road brep also supplies the
 * face on which the lane-line curves are offset, so the road must be built before the markings. A
 * disabled barrier, sidewalk or lane-line output comes back null, while a disabled lamp output is
 * an empty structure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry.Collections;
using Grasshopper.Kernel.Data;
using PrivoTo.BK_Base_Classes;
using PrivoTo.BK_Prop_Classes;

namespace PrivoTo.BK_Solution_Classes
{
    /// <summary>
    /// Stateless holder for the road builder; its one member is static and keeps nothing between
    /// calls.
    /// </summary>
    class RoadSol_Cls
    {
        /// <summary>
        /// Does all the work in one pass. laneCount counts the lanes on each side of the path and
        /// must be 1, 2 or 3. dash_solid equal to 1 selects dashed lane lines and any other value
        /// solid ones. offsetLamp is a length cut from each end of the lamp line, counLamp the
        /// number of lamps placed on what remains, and customLamp, when given, replaces the
        /// built-in lamp design at the same positions.
        /// </summary>
        public static void ConstructRoad_(Curve pathCrv, double rWidth, double rDepth, Boolean barrierYN, double offset, double barrierDepth, Boolean sidewalkYN, double swWidth, double swHeight, double swThickness, double swOffset, Boolean streetLampYN, int counLamp, int offsetLamp, GeometryBase customLamp, Point3d anchorPtCustomLamp, Boolean lanelineYN, int dash_solid, int lanelineCount, int lanelineGap, int laneCount, 
            out Brep rRoad, out List<Brep> rBarrier, out List<Brep> rSidewalk, out GH_Structure<GH_Brep> rLamps, out List<Brep> rLaneLine)
        {
            // Half of the road's full width, from the path out to one edge; the road section later
            // spans -correctedWidth to +correctedWidth. With a barrier, half of offset is added as
            // the median's share on each side, e.g. rWidth 350, laneCount 3 and offset 100 give 3
            // * 350 + 50 = 1100, a road 2200 wide.
            double correctedWidth;
            // The lane count is checked before any geometry is made, so an unsupported value fails
            // at once with no partial output.
            if (laneCount == 1) 
            {
                if (barrierYN)
                {
                    correctedWidth = rWidth + offset / 2;
                }
                else 
                {
                    correctedWidth = rWidth;
                }
            }
            else if (laneCount == 2)
            {
                if (barrierYN)
                {
                    correctedWidth = rWidth * 2 + offset / 2;
                }
                else
                {
                    correctedWidth = rWidth * 2;
                }
            }
            else if (laneCount == 3)
            {
                if (barrierYN)
                {
                    correctedWidth = rWidth * 3 + offset / 2;
                }
                else
                {
                    correctedWidth = rWidth * 3;
                }
            }
            else { throw new Exception("Choose proper number of lanes."); }


            // Road body
            Plane frmRoad; pathCrv.PerpendicularFrameAt(0, out frmRoad);
            // The profile lives in the frame PerpendicularFrameAt returns at curve parameter 0;
            // the X interval spans the full width and the Y interval the depth from 0 to rDepth.
            // Every later profile reuses this frame so all sections line up before sweeping.
            Rectangle3d recRoadSec = new Rectangle3d(frmRoad, new Interval(-correctedWidth, correctedWidth), new Interval(0, rDepth));
            Curve crvRoadSec = recRoadSec.ToNurbsCurve();
            // This brep is later deconstructed to find the face on which lane-line curves are
            // offset, so changing this sweep can move or break the lane markings.
            Brep rsRoad = CreateFromSweep_Cls.ConstructSweep(pathCrv, crvRoadSec, true, Specials_Globals.MyTolerance.ModelTolerance);
            // Barrier
            List<Brep> rsBarrier = new List<Brep>();
            // Without a barrier the output is null rather than an empty list, so callers must test
            // for null before iterating.
            if (!barrierYN)
            {
                rsBarrier = null;
            } else 
            {
                // The outer barrier profile is an eight-point closed polyline centred on the path
                // and scaled only by offset / 2. For offset 100 and barrierDepth 20: A and B sit
                // at x ±50, y 0; C and D at x ±42.5, y 30; E and F at x ±29.75, y 30; G and H at x
                // ±29.75, y 30 - 20 - 2 = 8. The top therefore carries a notch whose floor lies
                // barrierDepth + 2 below the shoulders, and it stays inside the profile only while
                // barrierDepth + 2 is below 0.3 * offset.
                Point3d ptA = frmRoad.Origin + frmRoad.XAxis * offset / 2;
                Point3d ptB = frmRoad.Origin - frmRoad.XAxis * offset / 2;
                Point3d ptC = frmRoad.Origin - frmRoad.XAxis * offset / 2 * 0.85 + frmRoad.YAxis * offset / 2 * 0.6;
                Point3d ptD = frmRoad.Origin + frmRoad.XAxis * offset / 2 * 0.85 + frmRoad.YAxis * offset / 2 * 0.6;
                Point3d ptE = frmRoad.Origin - frmRoad.XAxis * offset / 2 * 0.85 * 0.7 + frmRoad.YAxis * offset / 2 * 0.6;
                Point3d ptF = frmRoad.Origin + frmRoad.XAxis * offset / 2 * 0.85 * 0.7 + frmRoad.YAxis * offset / 2 * 0.6;
                Point3d ptG = frmRoad.Origin - frmRoad.XAxis * offset / 2 * 0.85 * 0.7 + frmRoad.YAxis * (offset / 2 * 0.6 - barrierDepth- 2);
                Point3d ptH = frmRoad.Origin + frmRoad.XAxis * offset / 2 * 0.85 * 0.7 + frmRoad.YAxis * (offset / 2 * 0.6 - barrierDepth - 2);
                Curve crvBrrOut = new Polyline(new List<Point3d>() { ptA, ptB, ptC, ptE, ptG, ptH, ptF, ptD, ptA }).ToPolylineCurve();
                // Lifts the profile by rDepth along the frame's Y axis so the barrier stands on
                // the road top rather than inside the road body.
                crvBrrOut.Translate(frmRoad.YAxis * rDepth);
                // The inner piece is a strip 2 high and as wide as the notch, ±29.75 for offset
                // 100. After the lift below, its bottom edge coincides with segment G–H, which is
                // why the notch depth subtracts 2: the strip fills the lowest 2 units of the
                // notch.
                Rectangle3d recBrrIn = new Rectangle3d(frmRoad, new Interval(-offset / 2 * 0.85 * 0.7, offset / 2 * 0.85 * 0.7), new Interval(0, 2));
                Curve crvBrrIn = recBrrIn.ToNurbsCurve();
                crvBrrIn.Translate(frmRoad.YAxis * (rDepth + offset / 2 * 0.6 - barrierDepth - 2));
                Brep brBarrierOut = CreateFromSweep_Cls.ConstructSweep(pathCrv, crvBrrOut, true, Specials_Globals.MyTolerance.ModelTolerance);
                Brep brBarrierIn = CreateFromSweep_Cls.ConstructSweep(pathCrv, crvBrrIn, true, Specials_Globals.MyTolerance.ModelTolerance);
                // The outer body is always at index 0 and the inner strip at index 1 of the
                // returned list.
                rsBarrier.Add(brBarrierOut);
                rsBarrier.Add(brBarrierIn);
            }
            // Sidewalk
            List<Brep> rsSW = new List<Brep>();
            // As with the barrier, a disabled sidewalk yields null instead of an empty list.
            if (!sidewalkYN)
            {
                rsSW = null;
            }
            else {
                // Create four section curves of the sidewalk
                Rectangle3d recSW01 = new Rectangle3d(frmRoad, new Interval(swThickness, swThickness + swWidth), new Interval(0, rDepth + swHeight - 2 - swOffset));
                // The four profiles of one side, before the shift below: recSW02 is the inner curb
                // from x 0 to swThickness and recSW03 an outer curb of equal thickness beyond the
                // walkway, both rising to rDepth + swHeight. recSW01 fills the walkway up to
                // swOffset + 2 below that level, and recSW04 is a 2-thick slab on top of the fill.
                // For rDepth 50, swHeight 15 and swOffset 3 the curbs reach 65, the fill 60 and
                // the slab 60 to 62, leaving the walk surface 3 below the curb tops.
                Rectangle3d recSW02 = new Rectangle3d(frmRoad, new Interval(0, swThickness), new Interval(0, rDepth + swHeight)); 
                Rectangle3d recSW03 = new Rectangle3d(frmRoad, new Interval(swThickness + swWidth, swThickness + swWidth + swThickness), new Interval(0, rDepth + swHeight));
                Rectangle3d recSW04 = new Rectangle3d(frmRoad, new Interval(swThickness, swThickness + swWidth), new Interval(rDepth + swHeight - 2 - swOffset, rDepth + swHeight - swOffset)); 
                // After the translation by correctedWidth the inner curb begins exactly at the
                // road edge, e.g. x 750 to 770 for correctedWidth 750 and swThickness 20, with the
                // walkway from 770 to 970 for swWidth 200.
                Curve cSW01 = recSW01.ToNurbsCurve(); Curve cSW02 = recSW02.ToNurbsCurve(); Curve cSW03 = recSW03.ToNurbsCurve(); Curve cSW04 = recSW04.ToNurbsCurve();
                // Move them to the edges of the road
                cSW01.Translate(frmRoad.XAxis * correctedWidth); cSW02.Translate(frmRoad.XAxis * correctedWidth); cSW03.Translate(frmRoad.XAxis * correctedWidth); cSW04.Translate(frmRoad.XAxis * correctedWidth);
                // Mirror them to the other side of the road
                Transform mirrorTrs = Transform.Mirror(frmRoad.Origin, frmRoad.XAxis);
                // Copies are mirrored so the right-side curves stay intact for their own sweeps.
                // Transform.Mirror with the frame's X axis as the plane normal maps x to -x,
                // putting the copy's inner curb at -correctedWidth.
                Curve c_01 = cSW01.DuplicateCurve(); Curve c_02 = cSW02.DuplicateCurve(); Curve c_03 = cSW03.DuplicateCurve(); Curve c_04 = cSW04.DuplicateCurve();
                c_01.Transform(mirrorTrs); c_02.Transform(mirrorTrs); c_03.Transform(mirrorTrs); c_04.Transform(mirrorTrs);
                // Sweep them to create 8 box segments of sw
                Brep bSW01 = CreateFromSweep_Cls.ConstructSweep(pathCrv, cSW01, true, Specials_Globals.MyTolerance.ModelTolerance);
                Brep bSW02 = CreateFromSweep_Cls.ConstructSweep(pathCrv, cSW02, true, Specials_Globals.MyTolerance.ModelTolerance);
                Brep bSW03 = CreateFromSweep_Cls.ConstructSweep(pathCrv, cSW03, true, Specials_Globals.MyTolerance.ModelTolerance);
                Brep bSW04 = CreateFromSweep_Cls.ConstructSweep(pathCrv, cSW04, true, Specials_Globals.MyTolerance.ModelTolerance);
                Brep b_01 = CreateFromSweep_Cls.ConstructSweep(pathCrv, c_01, true, Specials_Globals.MyTolerance.ModelTolerance);
                Brep b_02 = CreateFromSweep_Cls.ConstructSweep(pathCrv, c_02, true, Specials_Globals.MyTolerance.ModelTolerance);
                Brep b_03 = CreateFromSweep_Cls.ConstructSweep(pathCrv, c_03, true, Specials_Globals.MyTolerance.ModelTolerance);
                // The eight sweeps give a fixed list order in rSidewalk: right fill, inner curb,
                // outer curb and slab, then the mirrored left side in the same order.
                Brep b_04 = CreateFromSweep_Cls.ConstructSweep(pathCrv, c_04, true, Specials_Globals.MyTolerance.ModelTolerance);
                // Put all sw sections into the list
                rsSW.Add(bSW01); rsSW.Add(bSW02); rsSW.Add(bSW03); rsSW.Add(bSW04); rsSW.Add(b_01); rsSW.Add(b_02); rsSW.Add(b_03); rsSW.Add(b_04);
            }
            // Structure to collect lamps
            GH_Structure<GH_Brep> rsLamps = new GH_Structure<GH_Brep> (); 
            // Four fixed branches group lamp parts by kind, not by lamp: {0} bodies, {1} hats, {2}
            // spans and {3} panels. Parts from every lamp position go into the same branch, so
            // each branch holds that kind's pieces for all lamps in placement order.
            GH_Path i_lamp = new GH_Path(0); GH_Path i_hat = new GH_Path(1); GH_Path i_span = new GH_Path(2); GH_Path i_panel = new GH_Path(3); 
            // Street lamp
            if (streetLampYN) 
            {
                // Collect boxes
                GH_Structure<GH_Brep> stLampbrps = new GH_Structure<GH_Brep> ();
                // Create the lamp curve
                Curve crvLamp = pathCrv.Duplicate() as Curve;
                // Without a barrier the lamp line sits on the road top at the path. With one it is
                // raised along the frame's Y axis to rDepth + 0.3 * offset - barrierDepth - 2, the
                // same height as the inner barrier strip's base, so the lamps stand on the notch
                // floor of the median.
                if (!barrierYN)
                {
                    crvLamp.Transform(Transform.Translation(Vector3d.ZAxis * rDepth));
                } else 
                {
                    crvLamp.Transform(Transform.Translation(frmRoad.YAxis * (rDepth + offset / 2 * 0.6 - barrierDepth - 2)));
                }
                Curve crv_StreetLamp = crvLamp.Trim(CurveEnd.Both, offsetLamp);
                // Divides the lamp curve with points
                double[] t_lamp; Point3d[] ptLamp;
                // Dividing into counLamp - 1 segments with ends included yields counLamp points.
                // For example, 5 lamps give 4 segments and 5 points. A single lamp stands at the
                // middle, the one inner point of two segments.
                t_lamp = counLamp == 1 ? crv_StreetLamp.DivideByCount(2, false, out ptLamp) : crv_StreetLamp.DivideByCount(counLamp-1, true, out ptLamp);
                // We create a lamp box at every point
                for (int i = 0; i < t_lamp.Length; i++)
                {
                    // The lamp frame's X axis is the horizontal direction across the road, the
                    // tangent crossed with world Z, and its Y axis follows the tangent; the lamp
                    // builder receives these two axes as the lamp's orientation at each division
                    // point.
                    Vector3d v_t1 = crv_StreetLamp.TangentAt(t_lamp[i]);
                    Vector3d zAxis = Vector3d.ZAxis;
                    Plane frm1 = new Plane(ptLamp[i], Vector3d.CrossProduct(v_t1, zAxis), v_t1);
                    (List<Brep> lamp, Brep hat, List<Brep> span, List<Brep> panel) = StreetLamp_001_Cls.ConstructStreatLamp(ptLamp[i], frm1.XAxis, frm1.YAxis, 550, 125, 30);
                    // Lamp bodies, spans and panels may each have several pieces, and all of them
                    // are appended to their kind's branch.
                    foreach (Brep b1 in lamp) { GH_Brep lamp_Sec = new GH_Brep(b1); stLampbrps.Append(lamp_Sec, i_lamp); }
                    // Each lamp contributes exactly one hat, so branch {1} ends with one brep per
                    // lamp position.
                    GH_Brep hat_Sec = new GH_Brep(hat); stLampbrps.Append(hat_Sec, i_hat); 
                    foreach (Brep b2 in span) { GH_Brep span_Sec = new GH_Brep(b2); stLampbrps.Append(span_Sec, i_span); }
                    foreach (Brep b3 in panel) { GH_Brep panel_Sec = new GH_Brep(b3); stLampbrps.Append(panel_Sec, i_panel); }
                }

                // The built-in lamps become the output here; a custom lamp below replaces them
                // entirely rather than adding to them. When streetLampYN is false, rsLamps stays
                // the empty structure created above, not null.
                rsLamps = stLampbrps;

                // Custom Lamp
                GH_Structure<GH_Brep> customLampBrps = new GH_Structure<GH_Brep>(); 
                // The custom lamp uses the division points already computed, so counLamp and
                // offsetLamp set its spacing as well.
                if (customLamp != null)
                {
                    // Create a plane from anchorPt
                    Plane frmAnchor = new Plane(anchorPtCustomLamp, new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));
                    // An unset point fails IsValid, so a custom lamp supplied without an anchor
                    // stops the whole road build with this exception and no outputs are returned.
                    if (!anchorPtCustomLamp.IsValid)
                    {
                        throw new Exception("Please, provide an anchor point for a \"Custom lamp geometry\" in the slot \"Anchor Point\"");
                    }
                    else {
                        for (int j = 0; j < t_lamp.Length; j++)
                        {
                            Vector3d t_2 = crv_StreetLamp.TangentAt(t_lamp[j]);
                            // The target frame has X across the road, as for the built-in lamp,
                            // and Y equal to the tangent projected onto the horizontal plane, the
                            // double cross product removing any vertical slope; on a sloped path
                            // the placed lamp therefore stays upright.
                            Plane frmLos = new Plane(ptLamp[j], Vector3d.CrossProduct(t_2, Vector3d.ZAxis), Vector3d.CrossProduct(Vector3d.ZAxis, Vector3d.CrossProduct(t_2, Vector3d.ZAxis)));
                            // Maps the anchor's world-XY frame onto each lamp frame, so the
                            // geometry's world X turns to the across-road direction, its world Y
                            // to the road direction, and the anchor point lands on the division
                            // point.
                            Transform transform_Lamp = Transform.PlaneToPlane(frmAnchor, frmLos);
                            // A fresh duplicate for each position keeps customLamp itself
                            // untransformed; the as-cast yields a Brep only when customLamp is
                            // one.
                            Brep bLampTrs = customLamp.Duplicate() as Brep;
                            bLampTrs.Transform(transform_Lamp);
                            GH_Brep lampGH = new GH_Brep(bLampTrs);
                            // Appended without a path argument, unlike the four category branches
                            // used by the built-in lamps.
                            customLampBrps.Append(lampGH);
                        }
                        rsLamps = customLampBrps;
                    }
                    
                }
            }
            // Lane Line
            List<Brep> rsLine = new List<Brep>(); 

            if (lanelineYN) 
            {
                // Find the centerline of the road path
                Curve crvCenterline = pathCrv.Duplicate() as Curve; crvCenterline.Transform(Transform.Translation(Vector3d.ZAxis * rDepth));
                // Create a surface plane of the road
                Brep srfRoad = ((GH_Goo<Brep>)DeconstructBrep_Cls.DeconstructBrep_(rsRoad, 3).Item4).Value;
                // The OffsetOnSurface calls below measure their distances on this face and take
                // the first curve each returns, so the raised centreline has to lie on this face.
                BrepFace faceRoad = srfRoad.Faces[0];
                List<Curve> crvShatters = new List<Curve>();
                // Create a offset brep for the lane line
                double offBrpHeight = 0.2;
                double offCrvLong = 7.5;
                double offCrvWidth = 10;
                Point3d[] divPts;
                double[] divTparams;
                // Each lane count places lines at multiples of rWidth from the path, shifted out
                // by offset / 2 when a barrier is present. With one lane and a barrier no branch
                // adds anything, so rsLine stays an empty list.
                if (laneCount == 1)
                {
                    // If there's no barrier
                    if (!barrierYN)
                    {
                        // Any dash_solid other than 1 draws continuous lines.
                        if (dash_solid != 1)
                        {
                            // draw a single, solid line on the center
                            Plane frmLaneLine; crvCenterline.PerpendicularFrameAt(0, out frmLaneLine);
                            Rectangle3d recOff0 = new Rectangle3d(frmLaneLine, new Interval(-offCrvWidth, offCrvWidth), new Interval(0, offBrpHeight));
                            // Lane-line sweeps use a fixed tolerance of 0.01 instead of the model
                            // tolerance used for the road body, barrier and sidewalks.
                            Curve crvOff0 = recOff0.ToNurbsCurve(); Brep brpOff0 = CreateFromSweep_Cls.ConstructSweep(crvCenterline, crvOff0, true, 0.01);
                            rsLine.Add(brpOff0);
                        }
                        else
                        {
                            // draw dash line
                            Curve crv_CenterlineDash = crvCenterline;
                            // ShatterWithGap_ splits the centreline into dashes using
                            // lanelineCount and lanelineGap; each returned piece is swept
                            // separately, so every dash becomes its own brep in rsLine.
                            List<Curve> crvlist = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_CenterlineDash, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            foreach (Curve crv in crvlist)
                            {
                                // The frame is taken at the start of the dash's own domain so the
                                // section sits on that dash before it is swept along it.
                                Plane frmCenterlineDash; crv.PerpendicularFrameAt(crv.Domain.T0, out frmCenterlineDash);
                                Rectangle3d recEdgeDash = new Rectangle3d(frmCenterlineDash, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDash = recEdgeDash.ToNurbsCurve(); Brep brpEdgeDash = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDash, true, 0.01);
                                rsLine.Add(brpEdgeDash);
                                crvShatters.Add(crv);
                            }
                        }
                    }
                }
                else if (laneCount == 2)
                {
                    // If there's no barrier
                    if (!barrierYN)
                    {
                        // Two lanes per side without a barrier: a centre stripe on the path and
                        // dividers at ±rWidth. For rWidth 350 the road spans -700 to 700 with
                        // lines at -350, 0 and 350.
                        if (dash_solid != 1)
                        {
                            // A negative distance offsets to one side of the centreline and a
                            // positive one to the other, giving the two dividers.
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, rWidth, 0.01)[0];
                            Plane frmLaneLine; crvCenterline.PerpendicularFrameAt(0, out frmLaneLine);
                            Rectangle3d recOff0 = new Rectangle3d(frmLaneLine, new Interval(-offCrvWidth, offCrvWidth), new Interval(0, offBrpHeight));
                            Curve crvOff0 = recOff0.ToNurbsCurve(); Brep brpOff0 = CreateFromSweep_Cls.ConstructSweep(crvCenterline, crvOff0, true, 0.01);
                            rsLine.Add(brpOff0);
                            Plane frmEdgeY0; crv_EdgeY0.PerpendicularFrameAt(crv_EdgeY0.Domain.T0, out frmEdgeY0);
                            Rectangle3d recEdgeY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY0 = recEdgeY0.ToNurbsCurve(); Brep brpEdgeY0 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY0, crvEdgeY0, true, 0.01);
                            rsLine.Add(brpEdgeY0);
                            Plane frmEdgeY1; crv_EdgeY1.PerpendicularFrameAt(crv_EdgeY1.Domain.T0, out frmEdgeY1);
                            Rectangle3d recEdgeY1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY1 = recEdgeY1.ToNurbsCurve(); Brep brpEdgeY1 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY1, crvEdgeY1, true, 0.01);
                            rsLine.Add(brpEdgeY1);
                        }
                        else
                        {
                            // In dashed mode only the side dividers are broken into dashes; the
                            // centre stripe below is still swept along the full centreline.
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, rWidth, 0.01)[0];
                            List<Curve> crvlist_EdgeY0 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY0, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            // divPts and divTparams are overwritten by each call and are not read
                            // afterwards.
                            List<Curve> crvlist_EdgeY1 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY1, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            Plane frmCenterlineDash; crvCenterline.PerpendicularFrameAt(crvCenterline.Domain.T0, out frmCenterlineDash);
                            Rectangle3d recEdgeDashC = new Rectangle3d(frmCenterlineDash, new Interval(-offCrvWidth, offCrvWidth), new Interval(0, offBrpHeight));
                            Curve crvEdgeDashC = recEdgeDashC.ToNurbsCurve(); Brep brpEdgeDashC = CreateFromSweep_Cls.ConstructSweep(crvCenterline, crvEdgeDashC, true, 0.01);
                            rsLine.Add(brpEdgeDashC);
                            foreach (Curve crv in crvlist_EdgeY0)
                            {
                                Plane frmEdgeY0; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY0);
                                Rectangle3d recEdgeDashY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY0 = recEdgeDashY0.ToNurbsCurve(); Brep brpEdgeDashY0 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY0, true, 0.01);
                                rsLine.Add(brpEdgeDashY0);
                            }
                            foreach (Curve crv in crvlist_EdgeY1)
                            {
                                Plane frmEdgeY1; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY1);
                                Rectangle3d recEdgeDashD1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY1 = recEdgeDashD1.ToNurbsCurve(); Brep brpEdgeDashY1 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY1, true, 0.01);
                                rsLine.Add(brpEdgeDashY1);
                            }
                        }
                    }
                    else
                    {
                        if (dash_solid != 1)
                        {
                            // With a barrier the lines sit halfway between the road edge and the
                            // barrier face. For example, rWidth 350 and offset 100 give
                            // correctedWidth 750 and lines at ±400. No center stripe is drawn
                            // because the barrier occupies it.
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth - offset / 2, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, rWidth + offset / 2, 0.01)[0];
                            // Each divider gets the 15-wide edge section at the start of its own
                            // offset curve.
                            Plane frmEdgeY0; crv_EdgeY0.PerpendicularFrameAt(crv_EdgeY0.Domain.T0, out frmEdgeY0);
                            Rectangle3d recEdgeY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY0 = recEdgeY0.ToNurbsCurve(); Brep brpEdgeY0 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY0, crvEdgeY0, true, 0.01);
                            rsLine.Add(brpEdgeY0);
                            Plane frmEdgeY1; crv_EdgeY1.PerpendicularFrameAt(crv_EdgeY1.Domain.T0, out frmEdgeY1);
                            Rectangle3d recEdgeY1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY1 = recEdgeY1.ToNurbsCurve(); Brep brpEdgeY1 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY1, crvEdgeY1, true, 0.01);
                            rsLine.Add(brpEdgeY1);
                        }
                        else
                        {
                            // Same positions as the solid barrier case, ±(rWidth + offset / 2),
                            // with each line split into dashes and no centre stripe.
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth - offset / 2, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, rWidth + offset / 2, 0.01)[0];
                            List<Curve> crvlist_EdgeY0 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY0, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            List<Curve> crvlist_EdgeY1 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY1, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            foreach (Curve crv in crvlist_EdgeY0)
                            {
                                Plane frmEdgeY0; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY0);
                                Rectangle3d recEdgeDashY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY0 = recEdgeDashY0.ToNurbsCurve(); Brep brpEdgeDashY0 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY0, true, 0.01);
                                rsLine.Add(brpEdgeDashY0);
                            }
                            foreach (Curve crv in crvlist_EdgeY1)
                            {
                                Plane frmEdgeY1; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY1);
                                Rectangle3d recEdgeDashD1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY1 = recEdgeDashD1.ToNurbsCurve(); Brep brpEdgeDashY1 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY1, true, 0.01);
                                rsLine.Add(brpEdgeDashY1);
                            }
                        }

                    }
                }
                else if (laneCount == 3)
                {
                    // If there's no barrier
                    if (!barrierYN)
                    {
                        // Three lanes per side without a barrier: a centre stripe plus dividers at
                        // ±rWidth and ±2 * rWidth. For rWidth 350 the road spans -1050 to 1050 and
                        // lines lie at 0, ±350 and ±700.
                        if (dash_solid != 1)
                        {
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth * 2, 0.01)[0];
                            Curve crv_EdgeY2 = crvCenterline.OffsetOnSurface(faceRoad, rWidth, 0.01)[0];
                            Curve crv_EdgeY3 = crvCenterline.OffsetOnSurface(faceRoad, rWidth * 2, 0.01)[0];
                            Plane frmLaneLine; crvCenterline.PerpendicularFrameAt(0, out frmLaneLine);
                            Rectangle3d recOff0 = new Rectangle3d(frmLaneLine, new Interval(-offCrvWidth, offCrvWidth), new Interval(0, offBrpHeight));
                            Curve crvOff0 = recOff0.ToNurbsCurve(); Brep brpOff0 = CreateFromSweep_Cls.ConstructSweep(crvCenterline, crvOff0, true, 0.01);
                            rsLine.Add(brpOff0);
                            Plane frmEdgeY0; crv_EdgeY0.PerpendicularFrameAt(crv_EdgeY0.Domain.T0, out frmEdgeY0);
                            Rectangle3d recEdgeY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY0 = recEdgeY0.ToNurbsCurve(); Brep brpEdgeY0 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY0, crvEdgeY0, true, 0.01);
                            rsLine.Add(brpEdgeY0);
                            Plane frmEdgeY1; crv_EdgeY1.PerpendicularFrameAt(crv_EdgeY1.Domain.T0, out frmEdgeY1);
                            Rectangle3d recEdgeY1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY1 = recEdgeY1.ToNurbsCurve(); Brep brpEdgeY1 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY1, crvEdgeY1, true, 0.01);
                            rsLine.Add(brpEdgeY1);
                            Plane frmEdgeY2; crv_EdgeY2.PerpendicularFrameAt(crv_EdgeY2.Domain.T0, out frmEdgeY2);
                            Rectangle3d recEdgeY2 = new Rectangle3d(frmEdgeY2, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY2 = recEdgeY2.ToNurbsCurve(); Brep brpEdgeY2 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY2, crvEdgeY2, true, 0.01);
                            rsLine.Add(brpEdgeY2);
                            Plane frmEdgeY3; crv_EdgeY3.PerpendicularFrameAt(crv_EdgeY3.Domain.T0, out frmEdgeY3);
                            Rectangle3d recEdgeY3 = new Rectangle3d(frmEdgeY3, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY3 = recEdgeY3.ToNurbsCurve(); Brep brpEdgeY3 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY3, crvEdgeY3, true, 0.01);
                            rsLine.Add(brpEdgeY3);
                        }
                        else
                        {
                            // Dashed mode for three lanes: all four dividers become dashes while
                            // the centre stripe stays continuous.
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth * 2, 0.01)[0];
                            Curve crv_EdgeY2 = crvCenterline.OffsetOnSurface(faceRoad, rWidth, 0.01)[0];
                            Curve crv_EdgeY3 = crvCenterline.OffsetOnSurface(faceRoad, rWidth * 2, 0.01)[0];
                            List<Curve> crvlist_EdgeY0 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY0, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            List<Curve> crvlist_EdgeY1 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY1, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            List<Curve> crvlist_EdgeY2 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY2, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            List<Curve> crvlist_EdgeY3 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY3, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            Plane frmCenterlineDash; crvCenterline.PerpendicularFrameAt(0, out frmCenterlineDash);
                            Rectangle3d recEdgeDashC = new Rectangle3d(frmCenterlineDash, new Interval(-offCrvWidth, offCrvWidth), new Interval(0, offBrpHeight));
                            Curve crvEdgeDashC = recEdgeDashC.ToNurbsCurve(); Brep brpEdgeDashC = CreateFromSweep_Cls.ConstructSweep(crvCenterline, crvEdgeDashC, true, 0.01);
                            rsLine.Add(brpEdgeDashC);
                            foreach (Curve crv in crvlist_EdgeY0)
                            {
                                Plane frmEdgeY0; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY0);
                                Rectangle3d recEdgeDashY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY0 = recEdgeDashY0.ToNurbsCurve(); Brep brpEdgeDashY0 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY0, true, 0.01);
                                rsLine.Add(brpEdgeDashY0);
                            }
                            foreach (Curve crv in crvlist_EdgeY1)
                            {
                                Plane frmEdgeY1; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY1);
                                Rectangle3d recEdgeDashY1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY1 = recEdgeDashY1.ToNurbsCurve(); Brep brpEdgeDashY1 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY1, true, 0.01);
                                rsLine.Add(brpEdgeDashY1);
                            }
                            foreach (Curve crv in crvlist_EdgeY2)
                            {
                                Plane frmEdgeY2; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY2);
                                Rectangle3d recEdgeDashY2 = new Rectangle3d(frmEdgeY2, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY2 = recEdgeDashY2.ToNurbsCurve(); Brep brpEdgeDashY2 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY2, true, 0.01);
                                rsLine.Add(brpEdgeDashY2);
                            }
                            foreach (Curve crv in crvlist_EdgeY3)
                            {
                                Plane frmEdgeY3; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY3);
                                Rectangle3d recEdgeDashY3 = new Rectangle3d(frmEdgeY3, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY3 = recEdgeDashY3.ToNurbsCurve(); Brep brpEdgeDashY3 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY3, true, 0.01);
                                rsLine.Add(brpEdgeDashY3);
                            }
                        }

                    }
                    else
                    {
                        if (dash_solid != 1)
                        {
                            // With a barrier and three lanes the dividers move out by offset / 2
                            // and no centre stripe is drawn. For rWidth 350 and offset 100 the
                            // lines lie at ±400 and ±750 inside a road of half-width 1100.
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth - offset / 2, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth * 2 - offset / 2, 0.01)[0];
                            Curve crv_EdgeY2 = crvCenterline.OffsetOnSurface(faceRoad, rWidth + offset / 2, 0.01)[0];
                            Curve crv_EdgeY3 = crvCenterline.OffsetOnSurface(faceRoad, rWidth * 2 + offset / 2, 0.01)[0];
                            Plane frmEdgeY0; crv_EdgeY0.PerpendicularFrameAt(crv_EdgeY0.Domain.T0, out frmEdgeY0);
                            Rectangle3d recEdgeY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY0 = recEdgeY0.ToNurbsCurve(); Brep brpEdgeY0 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY0, crvEdgeY0, true, 0.01);
                            rsLine.Add(brpEdgeY0);
                            Plane frmEdgeY1; crv_EdgeY1.PerpendicularFrameAt(crv_EdgeY1.Domain.T0, out frmEdgeY1);
                            Rectangle3d recEdgeY1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY1 = recEdgeY1.ToNurbsCurve(); Brep brpEdgeY1 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY1, crvEdgeY1, true, 0.01);
                            rsLine.Add(brpEdgeY1);
                            Plane frmEdgeY2; crv_EdgeY2.PerpendicularFrameAt(crv_EdgeY2.Domain.T0, out frmEdgeY2);
                            Rectangle3d recEdgeY2 = new Rectangle3d(frmEdgeY2, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY2 = recEdgeY2.ToNurbsCurve(); Brep brpEdgeY2 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY2, crvEdgeY2, true, 0.01);
                            rsLine.Add(brpEdgeY2);
                            Plane frmEdgeY3; crv_EdgeY3.PerpendicularFrameAt(crv_EdgeY3.Domain.T0, out frmEdgeY3);
                            Rectangle3d recEdgeY3 = new Rectangle3d(frmEdgeY3, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                            Curve crvEdgeY3 = recEdgeY3.ToNurbsCurve(); Brep brpEdgeY3 = CreateFromSweep_Cls.ConstructSweep(crv_EdgeY3, crvEdgeY3, true, 0.01);
                            rsLine.Add(brpEdgeY3);
                        }
                        else
                        {
                            // The same four barrier-shifted positions as the solid case, each
                            // split into dashes by ShatterWithGap_.
                            Curve crv_EdgeY0 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth - offset / 2, 0.01)[0];
                            Curve crv_EdgeY1 = crvCenterline.OffsetOnSurface(faceRoad, -rWidth * 2 - offset / 2, 0.01)[0];
                            Curve crv_EdgeY2 = crvCenterline.OffsetOnSurface(faceRoad, rWidth + offset / 2, 0.01)[0];
                            Curve crv_EdgeY3 = crvCenterline.OffsetOnSurface(faceRoad, rWidth * 2 + offset / 2, 0.01)[0];
                            List<Curve> crvlist_EdgeY0 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY0, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            List<Curve> crvlist_EdgeY1 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY1, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            List<Curve> crvlist_EdgeY2 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY2, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            List<Curve> crvlist_EdgeY3 = ShatterCurveWithGap_Cls.ShatterWithGap_(crv_EdgeY3, lanelineCount, lanelineGap, true, out divPts, out divTparams); // we keep the list here
                            foreach (Curve crv in crvlist_EdgeY0)
                            {
                                Plane frmEdgeY0; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY0);
                                Rectangle3d recEdgeDashY0 = new Rectangle3d(frmEdgeY0, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY0 = recEdgeDashY0.ToNurbsCurve(); Brep brpEdgeDashY0 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY0, true, 0.01);
                                rsLine.Add(brpEdgeDashY0);
                            }
                            foreach (Curve crv in crvlist_EdgeY1)
                            {
                                Plane frmEdgeY1; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY1);
                                Rectangle3d recEdgeDashY1 = new Rectangle3d(frmEdgeY1, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY1 = recEdgeDashY1.ToNurbsCurve(); Brep brpEdgeDashY1 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY1, true, 0.01);
                                rsLine.Add(brpEdgeDashY1);
                            }
                            foreach (Curve crv in crvlist_EdgeY2)
                            {
                                Plane frmEdgeY2; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY2);
                                Rectangle3d recEdgeDashY2 = new Rectangle3d(frmEdgeY2, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY2 = recEdgeDashY2.ToNurbsCurve(); Brep brpEdgeDashY2 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY2, true, 0.01);
                                rsLine.Add(brpEdgeDashY2);
                            }
                            foreach (Curve crv in crvlist_EdgeY3)
                            {
                                Plane frmEdgeY3; crv.PerpendicularFrameAt(crv.Domain.T0, out frmEdgeY3);
                                Rectangle3d recEdgeDashY3 = new Rectangle3d(frmEdgeY3, new Interval(-offCrvLong, offCrvLong), new Interval(0, offBrpHeight));
                                Curve crvEdgeDashY3 = recEdgeDashY3.ToNurbsCurve(); Brep brpEdgeDashY3 = CreateFromSweep_Cls.ConstructSweep(crv, crvEdgeDashY3, true, 0.01);
                                rsLine.Add(brpEdgeDashY3);
                            }
                        }

                    }
                }


            }
            else 
            {
                // A disabled lane-line output is null, matching the barrier and sidewalk outputs.
                rsLine = null;
            }


            // Outputs
            rRoad = rsRoad;
            // Every out parameter is assigned only here, after all geometry has been built; an
            // exception earlier, such as a bad lane count or a missing custom-lamp anchor, leaves
            // the caller with none of them.
            rBarrier = rsBarrier;
            rSidewalk = rsSW;
            rLamps = rsLamps;
            rLaneLine = rsLine;
        }
    }

}
