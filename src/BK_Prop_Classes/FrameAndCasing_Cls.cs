/*
 * Builds Rhino Brep solids for a door frame and optional casing around an opening that starts at
 * the reference curve's start point and runs straight along its start tangent.
 * CreateFrameAndCasing sets up a local plane from the curve and extrudes one rebated frame profile
 * into a jamb and a head. Forty-five-degree cutter boxes and mirror transforms then shape and copy
 * these into the far jamb, an optional threshold and, when casing is on, trim pieces on both wall
 * faces. JointType decides whether frame pieces are mitred, butted against a shortened head, or
 * unioned into one solid. The method reads the constructor-set properties, writes OpeningLength
 * back and may flip Wall in place.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;
using PrivoTo.Specials_Globals;
using PrivoTo.BK_Base_Classes;
using PrivoTo.BK_Prop_Classes;
using PrivoTo.BK_Profile_Patterns_Classes;

namespace PrivoTo.BK_Prop_Classes
{
    /// <summary>
    /// Holds the opening, frame and casing settings as mutable properties, and CreateFrameAndCasing
    /// turns their current values into geometry on each call.
    /// </summary>
    public class FrameAndCasing_Cls
    {
        /// <summary>
        /// Only its start point, start tangent and length are read. The start tangent must not be
        /// vertical, because its cross product with world Z becomes the plane's X axis.
        /// </summary>
        public Curve ReferenceCurve { get; set; } //Location
        /// <summary>
        /// Overwritten with ReferenceCurve.GetLength() on every CreateFrameAndCasing call, so the
        /// constructor value only lasts until then.
        /// </summary>
        public double OpeningLength { get; set; }
        /// <summary>
        /// Length of the jamb extrusion and height at which the head sits.
        /// </summary>
        public double OpeningHeight { get; set; }
        /// <summary>
        /// Read only for casing: the casing profile is anchored at OpeningWidth/2 across the wall,
        /// and the glue rectangle reaches 0.15 past that.
        /// </summary>
        public double OpeningWidth { get; set; }
        /// <summary>
        /// In local terms, FrameWidth is the profile size across the wall (X), centred on the
        /// curve, and FrameThickness its depth along the opening (Y). DoorWidth and DoorStop cut a
        /// rebate from the +X edge.
        /// </summary>
        public double FrameWidth { get; set; }
        public double FrameThickness { get; set; }
        public double DoorWidth { get; set; }
        public double DoorStop { get; set; }
        /// <summary>
        /// Corner fillet radius for the frame profile; zero or less leaves sharp corners.
        /// </summary>
        public double FilletFrameEdge { get; set; }
        /// <summary>
        /// 1 gives mitred separate pieces, 2 gives full-height jambs with a shortened head between
        /// them, and any other value unions all frame pieces into one solid.
        /// </summary>
        public int JointType { get; set; }
        /// <summary>
        /// Adds a bottom frame piece made by mirroring the head down through mid-height.
        /// </summary>
        public bool IsThresholdFrame { get; set; }
        public bool IsCasing { get; set; }
        /// <summary>
        /// Passed with CasingCustomLength and CasingCustomWidth to
        /// CasingProfiles_Cls.GetCustomizableProfile to pick the casing section.
        /// </summary>
        public int CasingIndex { get; set; }
        /// <summary>
        /// Subtracted from FrameThickness − DoorStop to give the value c that places the casing
        /// section in both Y and Z.
        /// </summary>
        public double CasingOffset { get; set; }
        public double CasingCustomLength { get; set; }
        public double CasingCustomWidth { get; set; }
        /// <summary>
        /// When true, the casing pieces on each wall face are unioned into one solid per face; when
        /// false, they stay separate.
        /// </summary>
        public bool IsCasingMerged { get; set; }
        public bool IsThresholdCasing { get; set; }
        /// <summary>
        /// Optional, defaults to null. The only use is the orientation check, which flips it in
        /// place, so the caller's Brep changes.
        /// </summary>
        public Brep Wall { get; set; }


        /// <summary>
        /// Stores each argument unchanged and does no validation.
        /// </summary>
        public FrameAndCasing_Cls(
          Curve referenceCurve,
          double openingLength,
          double openingHeight,
          double openingWidth,
          double frameWidth,
          double frameThickness,
          double doorWidth,
          double doorStop,
          double filletFrameEdge,
          int jointType,
          bool isThresholdFrame,
          bool isCasing,
          int casingIndex,
          double casingOffset,
          double casingCustomLength,
          double casingCustomWidth,
          bool isCasingMerged,
          bool isThresholdCasing,
          Brep wall = default(Brep))
        {
            ReferenceCurve = referenceCurve;
            OpeningLength = openingLength;
            OpeningHeight = openingHeight;
            OpeningWidth = openingWidth;
            FrameWidth = frameWidth;
            FrameThickness = frameThickness;
            DoorWidth = doorWidth;
            DoorStop = doorStop;
            FilletFrameEdge = filletFrameEdge;
            JointType = jointType;
            IsThresholdFrame = isThresholdFrame;
            IsCasing = isCasing;
            CasingIndex = casingIndex;
            CasingOffset = casingOffset;
            CasingCustomLength = casingCustomLength;
            CasingCustomWidth = casingCustomWidth;
            IsCasingMerged = isCasingMerged;
            IsThresholdCasing = isThresholdCasing;
            Wall = wall;
        }
        /// <summary>
        /// Returns (frame pieces, casing pieces). Frame count is 4 or 3 for joint types 1 and 2
        /// (with or without threshold) and 1 otherwise. Casing is empty unless IsCasing, and holds
        /// 2 when merged, or 8 or 6 when not merged (with or without threshold casing).
        /// </summary>
        public (List<Brep>, List<Brep>) CreateFrameAndCasing()
        {
            // Origin at the curve start, X = tangent × world Z across the wall, Y = tangent. The
            // plane's Z = X × Y, which for a horizontal tangent is world up, so locally X is
            // across the wall, Y runs along the opening and Z is up.
            Plane xP = new Plane(ReferenceCurve.PointAtStart, Vector3d.CrossProduct(ReferenceCurve.TangentAtStart, Vector3d.ZAxis), ReferenceCurve.TangentAtStart);

            // Every later length along the opening (head, mirrors, threshold) uses this measured
            // value.
            OpeningLength = ReferenceCurve.GetLength();


            Point3d originP = xP.Origin;
            Vector3d axisX = xP.XAxis;
            Vector3d axisY = xP.YAxis;
            Vector3d axisZ = xP.ZAxis;

            // Closed outline in local XY, with the first point repeated. For example, with
            // FrameWidth 10, FrameThickness 4, DoorStop 1.5 and DoorWidth 4 it runs (5,0),
            // (5,2.5), (1,2.5), (1,4), (−5,4), (−5,0), giving a 2.5-deep rebate for x 1..5 and
            // full 4 depth elsewhere.
            List<Point3d> listFrameProfileCrvPts = new List<Point3d>()
            {
                originP + axisX *  FrameWidth/2,
                originP + axisX *  FrameWidth/2+ axisY* (FrameThickness-DoorStop),
                originP + axisX *(FrameWidth/2-DoorWidth)+ axisY* (FrameThickness-DoorStop),
                originP + axisX *(FrameWidth/2-DoorWidth)+ axisY* FrameThickness,
                originP + axisX * (-FrameWidth/2)+ axisY* FrameThickness,
                originP + axisX * (-FrameWidth/2),
                originP + axisX *  FrameWidth/2,
            };


            //Frame
            if (Wall != null)
            {
                // Normalises the supplied wall to an outward-facing solid.
                if (Wall.SolidOrientation != BrepSolidOrientation.Outward)
                {
                    Wall.Flip();
                }
            }

            Curve pc = new PolylineCurve(new Polyline(listFrameProfileCrvPts));

            //Fillet
            if (FilletFrameEdge > 0)
            {
                // A null fillet result keeps the unfilleted outline rather than failing.
                Curve filletedPc = Curve.CreateFilletCornersCurve(pc, FilletFrameEdge, Specials_Globals.MyTolerance.ModelTolerance, Specials_Globals.MyTolerance.AngleTolerance);
                if (filletedPc != null)
                {
                    pc = filletedPc;
                }
            }

            //laying line for Casing height and width
            NurbsCurve hBar = new Line(xP.Origin, xP.Origin + xP.ZAxis * OpeningHeight).ToNurbsCurve();
            // hBar spans local Z for OpeningHeight and wBar spans local Y for OpeningLength; their
            // midpoints are the centres of the mirror planes below.
            Curve wBar = new Line(xP.Origin, xP.Origin + xP.YAxis * OpeningLength).ToNurbsCurve();


            //cuting by regular planes
            Plane cuttingP = new Plane(hBar.PointAtEnd, xP.XAxis, -xP.ZAxis);

            // Plane through mid-length with normal Y: swaps the start and end of the opening,
            // turning the near jamb into the far jamb.
            Transform mirrorX = Transform.Mirror(wBar.PointAtMid, xP.YAxis);
            // Plane through mid-height with normal Z: swaps top and bottom, turning the head into
            // the threshold.
            Transform mirrorZ = Transform.Mirror(hBar.PointAtMid, xP.ZAxis);
            // Plane through mid-length with normal X: swaps the two wall faces, used to copy
            // casing to the other side.
            Transform mirrorY = Transform.Mirror(wBar.PointAtMid, xP.XAxis);

            // Fixed 200-unit cutter box, independent of the opening size, so the mitre planes only
            // reach pieces lying within about that distance of where each cutter is placed.
            double lengthBIG = 200;
            double widthBIG = 200;
            Rectangle3d frameRectBIG = new Rectangle3d(xP, new Interval(-widthBIG / 2, widthBIG / 2), new Interval(-lengthBIG / 2, lengthBIG / 2));

            var curveForExtrusion2 = frameRectBIG.ToNurbsCurve();
            double extrusionLength2 = lengthBIG;
            Vector3d extrusionDir2 = -xP.ZAxis;
            double filterwidth2 = 0;
            Brep extrudedBrep = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(curveForExtrusion2, extrusionDir2, extrusionLength2, filterwidth2);

            // A +45° turn about X makes the box's top face the plane Z = Y through the origin,
            // with the box on the side Y > Z. It therefore trims the jamb's bottom corner: a point
            // at Y=3, Z=1 is removed, while Y=1, Z=3 stays.
            Transform rXAxis = Transform.Rotation((45) * (Math.PI / 180), xP.XAxis, xP.Origin);
            extrudedBrep.Transform(rXAxis);
            // Cutters and pieces are normalised to outward-facing solids before any Boolean
            // operation.
            if (extrudedBrep.SolidOrientation != BrepSolidOrientation.Outward)
            {
                extrudedBrep.Flip();
            }

            Brep extrudedBrepM1 = extrudedBrep.DuplicateBrep();
            // Mirrored through mid-height, it removes Y + Z > H, which is the jamb's top mitre
            // where it meets the head.
            extrudedBrepM1.Transform(mirrorZ);
            if (extrudedBrepM1.SolidOrientation != BrepSolidOrientation.Outward)
            {
                extrudedBrepM1.Flip();
            }

            Brep extrudedBrepM2 = extrudedBrep.DuplicateBrep();
            // A 180° turn gives the region Y < Z; mirroring through mid-height then gives Y + Z <
            // H, the head's start-end mitre, which is complementary to M1. With H=210, a point at
            // Y=1, Z=205 is removed (206 < 210) and one at Y=4, Z=208 stays.
            extrudedBrepM2.Transform(Transform.Rotation((-180) * (Math.PI / 180), xP.XAxis, xP.Origin));
            extrudedBrepM2.Transform(mirrorZ);
            if (extrudedBrepM2.SolidOrientation != BrepSolidOrientation.Outward)
            {
                extrudedBrepM2.Flip();
            }
            // Far-end head mitre: (L − Y) + Z < H.
            Brep extrudedBrepM3 = extrudedBrepM2.DuplicateBrep();
            extrudedBrepM3.Transform(mirrorX);
            if (extrudedBrepM3.SolidOrientation != BrepSolidOrientation.Outward)
            {
                extrudedBrepM3.Flip();
            }


            //Create extrusion for each of the curves
            Brep pbr1 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(pc, xP.ZAxis, OpeningHeight, 0);



            // pbr1 is the near jamb, occupying Y 0..FrameThickness and Z 0..H, and pc11 is a copy
            // of its profile for the head.
            Curve pc11 = pc.DuplicateCurve();
            // Maps the profile from xP into cuttingP. Extruded along Y for the full OpeningLength,
            // the head overlaps both jamb tops, and the cuts or unions below resolve that overlap.
            Transform moveCurve = Transform.PlaneToPlane(xP, cuttingP);
            pc11.Transform(moveCurve);
            Brep pbr2 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(pc11, xP.YAxis, OpeningLength, 0);

            // Frame and casing results are collected separately and returned as the tuple's two
            // lists.
            List<Brep> listFrameUnit = new List<Brep>();
            List<Brep> listCasingUnit = new List<Brep>();
            // "Differance between Frame and opening

            if (JointType == 1)//Regular
            {
                if (IsThresholdFrame)
                {
                    // Mitre joint with a threshold: the jamb is cut at both ends, because the
                    // threshold also meets it at the bottom. A difference that returns null or
                    // nothing, for example when a cutter misses the solid, leaves the piece uncut.
                    Brep differenceBrep1Temp2 = Brep.CreateBooleanDifference(new List<Brep>() { pbr1 }, new List<Brep>() { extrudedBrep, extrudedBrepM1 }, Specials_Globals.MyTolerance.DocTolerance)?.FirstOrDefault() ?? pbr1;

                    // Both head ends get mitres, matching the near jamb's cut and the far jamb
                    // made from it.
                    Brep differenceBrep2Temp2 = Brep.CreateBooleanDifference(new List<Brep>() { pbr2 }, new List<Brep>() { extrudedBrepM2, extrudedBrepM3 }, Specials_Globals.MyTolerance.DocTolerance)?.FirstOrDefault() ?? pbr2;

                    Brep differenceBrep1Temp3 = differenceBrep1Temp2.DuplicateBrep();
                    differenceBrep1Temp3.Transform(mirrorX);
                    if (differenceBrep1Temp3.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        differenceBrep1Temp3.Flip();
                    }

                    Brep differenceBrep2Temp3 = differenceBrep2Temp2.DuplicateBrep();
                    // The threshold is the cut head mirrored to the bottom, so its mitres meet the
                    // jambs' bottom cuts.
                    differenceBrep2Temp3.Transform(mirrorZ);
                    if (differenceBrep2Temp3.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        differenceBrep2Temp3.Flip();
                    }

                    // Order: near jamb, head, far jamb, threshold.
                    listFrameUnit.Add(differenceBrep1Temp2);
                    listFrameUnit.Add(differenceBrep2Temp2);
                    listFrameUnit.Add(differenceBrep1Temp3);
                    listFrameUnit.Add(differenceBrep2Temp3);
                }
                else
                {
                    // Without a threshold, only the top mitre is cut and the jamb bottom stays
                    // square.
                    Brep differenceBrep1Temp2 = Brep.CreateBooleanDifference(pbr1, extrudedBrepM1, Specials_Globals.MyTolerance.DocTolerance)?.FirstOrDefault() ?? pbr1;

                    Brep differenceBrep2Temp2 = Brep.CreateBooleanDifference(new List<Brep>() { pbr2 }, new List<Brep>() { extrudedBrepM2, extrudedBrepM3 }, Specials_Globals.MyTolerance.DocTolerance)?.FirstOrDefault() ?? pbr2;

                    Brep differenceBrep1Temp3 = differenceBrep1Temp2.DuplicateBrep();
                    differenceBrep1Temp3.Transform(mirrorX);
                    if (differenceBrep1Temp3.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        differenceBrep1Temp3.Flip();
                    }

                    // Order: near jamb, head, far jamb.
                    listFrameUnit.Add(differenceBrep1Temp2);
                    listFrameUnit.Add(differenceBrep2Temp2);
                    listFrameUnit.Add(differenceBrep1Temp3);
                }

            }
            else if (JointType == 2)
            {
                if (IsThresholdFrame)
                {
                    Brep pbr1Copy = pbr1.DuplicateBrep();
                    pbr1Copy.Transform(mirrorX);
                    if (pbr1Copy.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        pbr1Copy.Flip();
                    }


                    // Shifts the head profile along Y by FrameThickness − DoorStop and shortens it
                    // by twice that. For example, with L=90, T=4 and S=1.5 the head runs from
                    // Y=2.5 to 87.5 (length 85), so it overlaps the jambs only where they are
                    // thicker than T − S.
                    Transform trX = Transform.Translation(xP.YAxis * (FrameThickness - DoorStop));
                    Curve pc31 = pc11.DuplicateCurve();
                    pc31.Transform(trX);
                    Brep last = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(pc31, xP.YAxis, OpeningLength - 2 * (FrameThickness - DoorStop), 0);

                    Brep last1 = last.DuplicateBrep();
                    last1.Transform(mirrorZ);
                    if (last1.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        last1.Flip();
                    }

                    // Subtracts the head and threshold from both full-height jambs, notching each
                    // jamb where the cross pieces sit.
                    Brep[] difference1 = Brep.CreateBooleanDifference(new List<Brep>() { pbr1, pbr1Copy }, new List<Brep>() { last, last1 }, Specials_Globals.MyTolerance.ModelTolerance);

                    // The first two results are kept as the jamb pieces, and merging coplanar
                    // faces rejoins faces split by the Boolean.
                    Brep differenceBrep1 = difference1[0];
                    differenceBrep1.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);

                    Brep differenceBrep2 = difference1[1];
                    differenceBrep2.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);

                    // Order: near jamb, head, far jamb, threshold; the head and threshold
                    // themselves are left uncut.
                    listFrameUnit.Add(differenceBrep1);
                    listFrameUnit.Add(last);
                    listFrameUnit.Add(differenceBrep2);
                    listFrameUnit.Add(last1);
                }
                else
                {
                    Brep pbr1Copy = pbr1.DuplicateBrep();
                    pbr1Copy.Transform(mirrorX);
                    if (pbr1Copy.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        pbr1Copy.Flip();
                    }


                    Transform trX = Transform.Translation(xP.YAxis * (FrameThickness - DoorStop));
                    Curve pc31 = pc11.DuplicateCurve();
                    pc31.Transform(trX);
                    Brep last = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(pc31, xP.YAxis, OpeningLength - 2 * (FrameThickness - DoorStop), 0);

                    // Same as the threshold case, but only the head is subtracted from the jambs.
                    Brep[] difference1 = Brep.CreateBooleanDifference(new List<Brep>() { pbr1, pbr1Copy }, new List<Brep>() { last }, Specials_Globals.MyTolerance.ModelTolerance);

                    Brep differenceBrep1 = difference1[0];
                    differenceBrep1.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);

                    Brep differenceBrep2 = difference1[1];
                    differenceBrep2.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);

                    // Order: near jamb, head, far jamb.
                    listFrameUnit.Add(differenceBrep1);
                    listFrameUnit.Add(last);
                    listFrameUnit.Add(differenceBrep2);

                }
            }
            else
            {
                if (IsThresholdFrame)
                {
                    Brep pbr1Copy = pbr1.DuplicateBrep();
                    pbr1Copy.Transform(mirrorX);
                    if (pbr1Copy.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        pbr1Copy.Flip();
                    }
                    // Threshold made by mirroring the head to the bottom.
                    Brep pbr2Copy = pbr2.DuplicateBrep();
                    pbr2Copy.Transform(mirrorZ);
                    if (pbr2Copy.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        pbr2Copy.Flip();
                    }

                    // The pieces overlap at the corners, so the union fuses them, and only the
                    // first result is kept as the single frame solid.
                    Brep btep1 = Brep.CreateBooleanUnion(new List<Brep>() { pbr1, pbr2, pbr1Copy, pbr2Copy }, Specials_Globals.MyTolerance.ModelTolerance)[0];
                    btep1.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);

                    listFrameUnit.Add(btep1);
                }
                else
                {
                    Brep pbr1Copy = pbr1.DuplicateBrep();
                    pbr1Copy.Transform(mirrorX);
                    if (pbr1Copy.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        pbr1Copy.Flip();
                    }

                    // Same union without a threshold: both jambs and the head.
                    Brep btep1 = Brep.CreateBooleanUnion(new List<Brep>() { pbr1, pbr2, pbr1Copy }, Specials_Globals.MyTolerance.ModelTolerance)[0];

                    btep1.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);

                    listFrameUnit.Add(btep1);

                }
            }



            //Get Casing Profile
            if (IsCasing)
            {

                // Insets for the glue rectangle: 0.5 in from the frame edge in X and 1 deep in Y.
                // With c = T − S − CasingOffset (for example 4 − 1.5 − 0.5 = 2), innerRect lies at
                // height 2 and spans Y 1..2 and X from W/2 − 0.5 to OpeningWidth/2 + 0.15.
                double dObj = 0.5;
                double dJmb = 1;

                //Create surface to glue the profile
                NurbsCurve innerRect = new Polyline(new List<Point3d>()
            {
                originP + axisX *(FrameWidth/2-dObj)+ axisY* (FrameThickness-DoorStop-CasingOffset-dJmb)  + axisZ * (FrameThickness-DoorStop-CasingOffset),
                originP + axisX *(OpeningWidth/2+0.15)+ axisY* (FrameThickness-DoorStop-CasingOffset-dJmb)  + axisZ * (FrameThickness-DoorStop-CasingOffset),
                originP + axisX  * (OpeningWidth/2+0.15)+ axisY* (FrameThickness-DoorStop-CasingOffset) + axisZ * (FrameThickness-DoorStop-CasingOffset),
                originP + axisX  * (FrameWidth/2-dObj)+ axisY* (FrameThickness-DoorStop-CasingOffset) + axisZ * (FrameThickness-DoorStop-CasingOffset),
                originP + axisX  *(FrameWidth/2-dObj)+ axisY* (FrameThickness-DoorStop-CasingOffset-dJmb)  + axisZ * (FrameThickness-DoorStop-CasingOffset),
            }).ToNurbsCurve();

                // Anchor for the casing section: X = OpeningWidth/2, with Y and Z both at c.
                Point3d vectorTemp2 = originP + axisX * (OpeningWidth / 2) + axisY * (FrameThickness - DoorStop - CasingOffset) + axisZ * (FrameThickness - DoorStop - CasingOffset);

                // Axes −Y and X give normal +Z, so a profile drawn in world XY lands in
                // innerRect's horizontal plane, with its X pointing away from the opening along
                // −Y.
                Plane cuttingPcasing = new Plane(vectorTemp2, -xP.YAxis, xP.XAxis);
                Transform moveCurveCasing = Transform.PlaneToPlane(Plane.WorldXY, cuttingPcasing);



                // Only the curve (Item1) of the returned profile is used.
                Curve opening = CasingProfiles_Cls.GetCustomizableProfile(CasingIndex, CasingCustomLength, CasingCustomWidth).Item1;
                // After this move, CreateBooleanUnion joins innerRect and the profile, and the
                // first outline becomes the jamb-casing section pc1Temp.
                opening.Transform(moveCurveCasing);

                //Join Profile with casing surface
                Curve pc1Temp = Curve.CreateBooleanUnion(new List<Curve>() { innerRect, opening }, Specials_Globals.MyTolerance.ModelTolerance)[0];




                // Corner of innerRect, used as the pivot for turning the section upright and as
                // the scaler's reference point.
                Point3d vectorTemp = originP + axisX * (FrameWidth / 2 - dObj) + axisY * (FrameThickness - DoorStop - CasingOffset) + axisZ * (FrameThickness - DoorStop - CasingOffset);


                Plane cuttingPTemp1 = new Plane(vectorTemp, axisX, axisY);//yz
                Plane cuttingPTemp2 = new Plane(vectorTemp, axisX, axisZ);//xz

                Curve pc31 = pc1Temp.DuplicateCurve();
                // Maps the horizontal plane onto a vertical one through the same point, so Y
                // offsets become Z offsets. pc31 is thus the head-casing section, facing along the
                // opening.
                Transform moveCurveTemp = Transform.PlaneToPlane(cuttingPTemp1, cuttingPTemp2);
                pc31.Transform(moveCurveTemp);


                //extrude curve to Create casing profile
                var curveForExtrusion21 = pc1Temp;
                // curveForExtrusion21 is pc1Temp itself rather than a copy, while the head section
                // is duplicated.
                var curveForExtrusion22 = pc31.DuplicateCurve();
                // Only Item2 of the result is read; it is used below as a distance d.
                var test21 = PlannerCurve2DScaleByDistance_Cls.PlannerCurve2DScaler(curveForExtrusion21, vectorTemp, Point3d.Unset, CasingCustomLength, 5, true);
                // The jamb section is lowered by d and the head section is pushed back along −Y by
                // d.
                Transform moveCurveTemp21 = Transform.Translation(-xP.ZAxis * test21.Item2);
                Transform moveCurveTemp22 = Transform.Translation(-xP.YAxis * test21.Item2);
                curveForExtrusion21.Transform(moveCurveTemp21);
                curveForExtrusion22.Transform(moveCurveTemp22);

                // dabb = d − c is the casing overhang past each end of the opening; for example,
                // d=6 and c=2 give 4.
                double dabb = test21.Item2 - (FrameThickness - DoorStop - CasingOffset);

                // The jamb casing runs from Z = c − d = −dabb up to H + dabb (with H=210 and
                // dabb=4, from −4 to 214), and the head casing runs from Y = −dabb to L + dabb at
                // bottom height.
                var fh1 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(curveForExtrusion21, xP.ZAxis, OpeningHeight + 2 * dabb, 0);
                var fh2 = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(curveForExtrusion22, xP.YAxis, OpeningLength + 2 * dabb, 0);



                //Difference 
                if (IsThresholdCasing)
                {
                    // The jamb casing is mitred at both ends with the same cutters as the frame.
                    Brep differenceBrep1Temp2 = Brep.CreateBooleanDifference(new List<Brep>() { fh1 }, new List<Brep>() { extrudedBrep, extrudedBrepM1 }, Specials_Globals.MyTolerance.ModelTolerance)?.FirstOrDefault() ?? fh1;

                    Brep fh2Copy = fh2.DuplicateBrep();
                    // The head casing is mirrored to the top first, because M2 and M3 are placed
                    // at head height.
                    fh2Copy.Transform(mirrorZ);
                    if (fh2Copy.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        fh2Copy.Flip();
                    }

                    Brep differenceBrep2Temp2 = Brep.CreateBooleanDifference(new List<Brep>() { fh2Copy }, new List<Brep>() { extrudedBrepM2, extrudedBrepM3 }, Specials_Globals.MyTolerance.ModelTolerance)?.FirstOrDefault() ?? fh2Copy;




                    // Far jamb casing by mirroring along the opening.
                    Brep differenceBrep1Temp3 = differenceBrep1Temp2.DuplicateBrep();
                    differenceBrep1Temp3.Transform(mirrorX);
                    if (differenceBrep1Temp3.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        differenceBrep1Temp3.Flip();
                    }

                    // Bottom casing by mirroring the cut head casing downward.
                    Brep differenceBrep2Temp3 = differenceBrep2Temp2.DuplicateBrep();
                    differenceBrep2Temp3.Transform(mirrorZ);
                    if (differenceBrep2Temp3.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        differenceBrep2Temp3.Flip();
                    }

                    if (IsCasingMerged)
                    {
                        // Unions the four casing pieces into one ring for this face, then copies
                        // it to the opposite wall face.
                        Brep btep1 = Brep.CreateBooleanUnion(new List<Brep>() { differenceBrep1Temp2, differenceBrep2Temp2, differenceBrep1Temp3, differenceBrep2Temp3 }, Specials_Globals.MyTolerance.ModelTolerance)[0];
                        btep1.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);
                        Brep btep2 = btep1.DuplicateBrep();
                        // Mirroring reverses orientation, so the copy is flipped back to outward
                        // like the frame pieces.
                        btep2.Transform(mirrorY);
                        if (btep2.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            btep2.Flip();
                        }
                        listCasingUnit.Add(btep1);
                        listCasingUnit.Add(btep2);
                    }
                    else
                    {
                        // Each of the four pieces is mirrored separately to the opposite face.
                        Brep btep3 = differenceBrep1Temp2.DuplicateBrep();
                        btep3.Transform(mirrorY);
                        if (btep3.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            btep3.Flip();
                        }
                        Brep btep4 = differenceBrep2Temp2.DuplicateBrep();
                        btep4.Transform(mirrorY);
                        if (btep4.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            btep4.Flip();
                        }
                        Brep btep5 = differenceBrep1Temp3.DuplicateBrep();
                        btep5.Transform(mirrorY);
                        if (btep5.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            btep5.Flip();
                        }
                        Brep btep6 = differenceBrep2Temp3.DuplicateBrep();
                        btep6.Transform(mirrorY);
                        if (btep6.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            btep6.Flip();
                        }

                        // Order: the four near-face pieces, then their four mirrored copies in the
                        // same order.
                        listCasingUnit.Add(differenceBrep1Temp2);
                        listCasingUnit.Add(differenceBrep2Temp2);
                        listCasingUnit.Add(differenceBrep1Temp3);
                        listCasingUnit.Add(differenceBrep2Temp3);
                        listCasingUnit.Add(btep3);
                        listCasingUnit.Add(btep4);
                        listCasingUnit.Add(btep5);
                        listCasingUnit.Add(btep6);
                    }
                }
                else
                {
                    // A large box below Z=0 spanning −2H..2L in both X and Y and L deep (with
                    // H=210 and L=90: −420..180, 90 deep) trims the jamb casing flush with the
                    // floor.
                    var curveForExtrusion31 = new Rectangle3d(xP, new Interval(-OpeningHeight * 2, OpeningLength * 2), new Interval(-OpeningHeight * 2, OpeningLength * 2)).ToNurbsCurve();
                    Brep wall = CurveFilletExtrudeCap_Cls.Fillet_Extrud_Cap(curveForExtrusion31, -xP.ZAxis, OpeningLength, 0);

                    // The jamb casing gets the top mitre and the floor trim.
                    Brep differenceBrep1Temp2 = Brep.CreateBooleanDifference(new List<Brep>() { fh1 }, new List<Brep>() { extrudedBrepM1, wall }, Specials_Globals.MyTolerance.ModelTolerance)?.FirstOrDefault() ?? fh1;

                    Brep fh2Copy = fh2.DuplicateBrep();
                    fh2Copy.Transform(mirrorZ);
                    if (fh2Copy.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        fh2Copy.Flip();
                    }

                    // The top head casing is mitred at both ends.
                    Brep differenceBrep2Temp2 = Brep.CreateBooleanDifference(new List<Brep>() { fh2Copy }, new List<Brep>() { extrudedBrepM2, extrudedBrepM3 }, Specials_Globals.MyTolerance.ModelTolerance)?.FirstOrDefault() ?? fh2Copy;

                    Brep differenceBrep1Temp3 = differenceBrep1Temp2.DuplicateBrep();
                    differenceBrep1Temp3.Transform(mirrorX);
                    if (differenceBrep1Temp3.SolidOrientation != BrepSolidOrientation.Outward)
                    {
                        differenceBrep1Temp3.Flip();
                    }
                    // Unions the three pieces, then copies the result to the opposite face.
                    if (IsCasingMerged)
                    {
                        Brep fsf = Brep.CreateBooleanUnion(new List<Brep>() { differenceBrep1Temp2, differenceBrep2Temp2, differenceBrep1Temp3 }, Specials_Globals.MyTolerance.ModelTolerance)[0];
                        fsf.MergeCoplanarFaces(Specials_Globals.MyTolerance.ModelTolerance);

                        Brep fsf2 = fsf.DuplicateBrep();
                        fsf2.Transform(mirrorY);
                        if (fsf2.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            fsf2.Flip();
                        }

                        listCasingUnit.Add(fsf);
                        listCasingUnit.Add(fsf2);
                    }
                    else
                    {
                        // Each piece is mirrored separately to the opposite face.
                        Brep fsf = differenceBrep1Temp2.DuplicateBrep();
                        fsf.Transform(mirrorY);
                        if (fsf.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            fsf.Flip();
                        }

                        Brep fsf2 = differenceBrep2Temp2.DuplicateBrep();
                        fsf2.Transform(mirrorY);
                        if (fsf2.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            fsf2.Flip();
                        }

                        Brep fsf3 = differenceBrep1Temp3.DuplicateBrep();
                        fsf3.Transform(mirrorY);
                        if (fsf3.SolidOrientation != BrepSolidOrientation.Outward)
                        {
                            fsf3.Flip();
                        }

                        // Order: three near-face pieces, then their three mirrored copies.
                        listCasingUnit.Add(differenceBrep1Temp2);
                        listCasingUnit.Add(differenceBrep2Temp2);
                        listCasingUnit.Add(differenceBrep1Temp3);
                        listCasingUnit.Add(fsf);
                        listCasingUnit.Add(fsf2);
                        listCasingUnit.Add(fsf3);
                    }
                }



            }
            // The casing list is still empty here when IsCasing is false.
            return (listFrameUnit, listCasingUnit);
        }
    }
}
