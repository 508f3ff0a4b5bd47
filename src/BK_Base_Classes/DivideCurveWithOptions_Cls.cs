/*
 * Splits a Rhino curve into division points, tangents and curve parameters using one of five
 * schemes chosen by an integer: equal count, fixed arc length, fixed straight-line spacing, a
 * geometric progression of segment lengths, or a caller-supplied list of lengths. It then cuts the
 * curve into the pieces between consecutive parameters. Optional start and end offsets split off a
 * leading and a trailing stretch that are not divided; only their outer end points are added from
 * them, and the chosen scheme runs on the span left between them. Each step appends one entry to
 * each of three parallel lists. Near-coincident points and parameters are then filtered out, and
 * the surviving parameters, taken pairwise, are passed to Trim on the whole curve to build the
 * segment list.
 */
using System;
using System.Collections.Generic;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using PrivoTo.BK_Base_Classes;
using Rhino.Geometry;
using Rhino.DocObjects;

namespace PrivoTo.BK_Base_Classes
{
    /// <summary>
    /// Holds one static method and no fields, so calls share no state and need no instance.
    /// </summary>
    public class DivideCurveWithOptions_Cls
    {
        /// <summary>
        /// divisionType picks the scheme: 0 is count, 1 is length, 2 is equidistant, 3 is
        /// exponential and 4 is custom lengths. segmentsCount feeds cases 0 and 3, lengthDistance
        /// and includeRemnant feed cases 1 and 2, exponentialBase feeds case 3 and customLengths
        /// feeds case 4; the chosen case ignores the other inputs. An offset takes effect only when
        /// it is greater than zero, which gives every case the same four branches: start offset
        /// only, end offset only, both, or neither.
        /// </summary>
        public static (List<Point3d> Points, List<Vector3d> Tangents,
            List<double> Parameters, List<Curve> Curves) DivideCurve(
            Curve curve,
            int divisionType,
            int segmentsCount,
            double lengthDistance,
            bool includeRemnant,
            double exponentialBase,
            List<double> customLengths,
            double offsetFromStart,
            double offsetFromEnd)
        {
            // Stays empty until the last loop, which fills it from the filtered parameters once
            // all division work is done.
            var curves = new List<Curve>();
            // Each division appends one point, one tangent and one parameter, so index i of each
            // list describes the same place until the duplicate filtering below.
            var points = new List<Point3d>();
            var tangents = new List<Vector3d>();
            var parameters = new List<double>();


            // A divisionType outside 0 to 4 matches no case, so the method returns four empty
            // lists and no curves.
            switch (divisionType)
            {
                // Equal arc-length segments. DivideByCount with includeEnds true returns
                // segmentsCount + 1 parameters on an open span, with both ends included. For
                // example, a curve of length 10 with segmentsCount 4 gives points at lengths 0,
                // 2.5, 5, 7.5 and 10.
                case 0: // DivideByCount

                    // Offsets of zero or less count as absent. This branch handles a start offset
                    // only.
                    if (offsetFromStart > 0 && offsetFromEnd <= 0)
                    {
                        // LengthParameter maps an arc length measured from the curve start to a
                        // parameter, and its bool result is not checked. For example,
                        // offsetFromStart 2 on a curve of length 10 puts paramStart at the point 2
                        // units along.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        // The curve is cut at paramStart into a leading offset piece and the span
                        // that is actually divided.
                        var offsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(offsetSubCurve.PointAtStart);
                        // The leading piece contributes only the curve's own start. Its other end
                        // is the remaining span's start, and DivideByCount already returns that
                        // point as its first division.
                        tangents.Add(offsetSubCurve.TangentAtStart);
                        // This first parameter comes from the offset piece's domain, while the
                        // division parameters below come from the remaining span; the final loop
                        // uses both against the whole curve.
                        parameters.Add(offsetSubCurve.Domain.T0);

                        // Generate points on the remaining curve
                        foreach (var t in remainingCurve.DivideByCount(segmentsCount, true))
                        {
                            // In the earlier example, a remaining span of 8 with segmentsCount 4
                            // is divided at 0, 2, 4, 6 and 8 along that span, that is at 2 to 10
                            // along the whole curve. The offset stretch from 0 to 2 therefore
                            // becomes one extra leading segment.
                            points.Add(remainingCurve.PointAt(t));
                            tangents.Add(remainingCurve.TangentAt(t));
                            parameters.Add(t);
                        }
                    }
                    else if (offsetFromStart <= 0 && offsetFromEnd > 0)
                    {
                        // End offset only. The split sits at the total length minus offsetFromEnd;
                        // for example, length 10 with offsetFromEnd 3 splits at arc length 7, and
                        // the trailing piece runs from there to the end.
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);
                        var offsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);
                        // The leading span, up to the split, is the one that gets divided.
                        var remainingCurve = curve.Trim(curve.Domain.T0, paramEnd);

                        // Generate points on the remaining curve
                        foreach (var t in remainingCurve.DivideByCount(segmentsCount,true))
                        {
                            // The leading span's divisions include both of its ends, so its last
                            // point is the split point and the trailing piece only has to add the
                            // curve's end.
                            points.Add(remainingCurve.PointAt(t));
                            tangents.Add(remainingCurve.TangentAt(t));
                            parameters.Add(t);
                        }

                        // Add the end of the offset subcurve
                        points.Add(offsetSubCurve.PointAtEnd);
                        // The trailing piece adds only its end point, which is the end of the
                        // whole curve, so the offset becomes one last undivided segment.
                        tangents.Add(offsetSubCurve.TangentAtEnd);
                        parameters.Add(offsetSubCurve.Domain.T1);

                    }
                    else if (offsetFromStart > 0 && offsetFromEnd > 0)
                    {
                        // Both split parameters are measured on the whole curve, so the end offset
                        // counts from the full length, not from what the start offset leaves. For
                        // example, length 10 with offsets 2 and 3 leaves the span from 2 to 7 to
                        // divide.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);

                        var startOffsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        // Only the middle span is divided; the two outer pieces supply just the
                        // curve's start and end.
                        var remainingCurve = curve.Trim(paramStart, paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(startOffsetSubCurve.PointAtStart);
                        tangents.Add(startOffsetSubCurve.TangentAtStart);
                        parameters.Add(startOffsetSubCurve.Domain.T0);

                        // Generate points on the remaining curve
                        foreach (var t in remainingCurve.DivideByCount(segmentsCount,true))
                        {
                            // segmentsCount equal steps cover the middle span, and its two ends
                            // are the split points, so each offset stretch ends up as its own
                            // segment.
                            points.Add(remainingCurve.PointAt(t));
                            tangents.Add(remainingCurve.TangentAt(t));
                            parameters.Add(t);
                        }

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);
                    }
                    else
                    {
                        // With no active offset, the whole curve is divided and its own parameters
                        // are recorded directly.
                        foreach (var t in curve.DivideByCount(segmentsCount,true))
                        {
                            points.Add(curve.PointAt(t));
                            tangents.Add(curve.TangentAt(t));
                            parameters.Add(t);
                        }
                    }

                    break;

                // Fixed arc-length steps. DivideByLength(lengthDistance, includeEnds true, reverse
                // false) measures from the start of the span, and any shorter leftover at the far
                // end gets a point only when includeRemnant is set. For example, length 10 with
                // lengthDistance 3 divides at 0, 3, 6 and 9; with includeRemnant, the point at 10
                // closes a last segment of length 1.
                case 1: // DivideByLength

                    if (offsetFromStart > 0 && offsetFromEnd <= 0)
                    {
                        // This is the same split at offsetFromStart as in the count case. Steps
                        // are measured from the split point, not from the curve start.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        var offsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(offsetSubCurve.PointAtStart);
                        tangents.Add(offsetSubCurve.TangentAtStart);
                        parameters.Add(offsetSubCurve.Domain.T0);

                        // Generate points on the remaining curve
                        foreach (var t in remainingCurve.DivideByLength(lengthDistance, true, false))
                        {
                            // In the example above, with offsetFromStart 2, the steps land at 2, 5
                            // and 8 along the whole curve.
                            points.Add(remainingCurve.PointAt(t));
                            tangents.Add(remainingCurve.TangentAt(t));
                            parameters.Add(t);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {

                            // The remnant point is the span's end. If it coincides with the last
                            // division point, the filtering below drops the copy.
                            points.Add(remainingCurve.PointAtEnd);
                            tangents.Add(remainingCurve.TangentAtEnd);
                            parameters.Add(remainingCurve.Domain.T1);

                        }

                    }
                    else if (offsetFromStart <= 0 && offsetFromEnd > 0)
                    {
                        // When includeRemnant is false in this branch, the stretch between the
                        // last division and the split point gets no point of its own. It then
                        // merges with the trailing offset into one segment when the pieces are
                        // cut.
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // Generate points on the remaining curve
                        var remainingCurve = curve.Trim(curve.Domain.T0, paramEnd);
                        foreach (var t in remainingCurve.DivideByLength(lengthDistance, true, false))
                        {
                            points.Add(remainingCurve.PointAt(t));
                            tangents.Add(remainingCurve.TangentAt(t));
                            parameters.Add(t);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {

                            // Adding the span end puts a point at the split parameter, which keeps
                            // the end offset as a separate final segment.
                            points.Add(remainingCurve.PointAtEnd);
                            tangents.Add(remainingCurve.TangentAtEnd);
                            parameters.Add(remainingCurve.Domain.T1);

                        }

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        // In this branch the curve's end always closes the list, whatever
                        // includeRemnant is.
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);

                    }
                    else if (offsetFromStart > 0 && offsetFromEnd > 0)
                    {
                        // Both splits are measured on the whole curve again; only the middle span
                        // gets fixed-length steps.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);

                        var startOffsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(startOffsetSubCurve.PointAtStart);
                        tangents.Add(startOffsetSubCurve.TangentAtStart);
                        parameters.Add(startOffsetSubCurve.Domain.T0);

                        // Generate points on the remaining curve
                        foreach (var t in remainingCurve.DivideByLength(lengthDistance, true, false))
                        {
                            points.Add(remainingCurve.PointAt(t));
                            tangents.Add(remainingCurve.TangentAt(t));
                            parameters.Add(t);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {

                            // Without this point, the last division and the curve end bound one
                            // segment that takes in both the remnant and the end offset.
                            points.Add(remainingCurve.PointAtEnd);
                            tangents.Add(remainingCurve.TangentAtEnd);
                            parameters.Add(remainingCurve.Domain.T1);

                        }

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);

                    }
                    else
                    {
                        // No offsets: the whole curve is stepped from its start.
                        foreach (var t in curve.DivideByLength(lengthDistance, true, false))
                        {
                            var point = curve.PointAt(t);
                            points.Add(point);
                            var tangent = curve.TangentAt(t);
                            tangents.Add(tangent);
                            parameters.Add(t);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {
                            // When includeRemnant is false, the list ends at the last full step,
                            // so the leftover stretch up to the curve end is not turned into a
                            // segment; in the example, the piece from 9 to 10 is left out.
                            points.Add(curve.PointAtEnd);
                            tangents.Add(curve.TangentAtEnd);
                            parameters.Add(curve.Domain.T1);
                        }
                    }
                    break;

                // DivideEquidistant spaces consecutive points lengthDistance apart in
                // straight-line distance, not along the curve. It returns only points, so each
                // parameter is recovered with ClosestPoint and the tangent is taken at that
                // parameter.
                case 2: // DivideEquidistant

                    if (offsetFromStart > 0 && offsetFromEnd <= 0)
                    {
                        // This is the same start split as in the other cases; the chord steps
                        // begin at the split point.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        var offsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(offsetSubCurve.PointAtStart);
                        tangents.Add(offsetSubCurve.TangentAtStart);
                        parameters.Add(offsetSubCurve.Domain.T0);

                        // Generate equidistant points on the remaining curve
                        foreach (var point in remainingCurve.DivideEquidistant(lengthDistance))
                        {
                            points.Add(point);
                            // ClosestPoint is called on the span that produced the point, so the
                            // parameter belongs to that span, and its bool result is not checked.
                            remainingCurve.ClosestPoint(point, out double param);
                            var tangent = remainingCurve.TangentAt(param);
                            tangents.Add(tangent);
                            parameters.Add(param);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {

                            // The span end closes the last, shorter gap only when includeRemnant
                            // is true; a copy that coincides with the last chord point is filtered
                            // out below.
                            points.Add(remainingCurve.PointAtEnd);
                            tangents.Add(remainingCurve.TangentAtEnd);
                            parameters.Add(remainingCurve.Domain.T1);

                        }

                    }
                    else if (offsetFromStart <= 0 && offsetFromEnd > 0)
                    {
                        // End offset only: the chord steps run over the span before the split, and
                        // the trailing piece adds just the curve end.
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // Generate equidistant points on the remaining curve
                        var remainingCurve = curve.Trim(curve.Domain.T0, paramEnd);
                        foreach (var point in remainingCurve.DivideEquidistant(lengthDistance))
                        {
                            points.Add(point);
                            remainingCurve.ClosestPoint(point, out double param);
                            var tangent = remainingCurve.TangentAt(param);
                            tangents.Add(tangent);
                            parameters.Add(param);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {

                            // The span end here is the split point, so with includeRemnant the end
                            // offset stays a separate segment; without it, the leftover merges
                            // into the final segment.
                            points.Add(remainingCurve.PointAtEnd);
                            tangents.Add(remainingCurve.TangentAtEnd);
                            parameters.Add(remainingCurve.Domain.T1);

                        }


                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);

                    }
                    else if (offsetFromStart > 0 && offsetFromEnd > 0)
                    {
                        // Both offsets: the chord steps cover only the middle span between the two
                        // split points.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);

                        var startOffsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(startOffsetSubCurve.PointAtStart);
                        tangents.Add(startOffsetSubCurve.TangentAtStart);
                        parameters.Add(startOffsetSubCurve.Domain.T0);

                        // Generate equidistant points on the remaining curve
                        foreach (var point in remainingCurve.DivideEquidistant(lengthDistance))
                        {
                            points.Add(point);
                            remainingCurve.ClosestPoint(point, out double param);
                            var tangent = remainingCurve.TangentAt(param);
                            tangents.Add(tangent);
                            parameters.Add(param);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {

                            points.Add(remainingCurve.PointAtEnd);
                            tangents.Add(remainingCurve.TangentAtEnd);
                            parameters.Add(remainingCurve.Domain.T1);

                        }

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);

                    }
                    else
                    {
                        // No offsets: the chord steps run over the whole curve, and parameters
                        // come from the whole curve's ClosestPoint.
                        foreach (var point in curve.DivideEquidistant(lengthDistance))
                        {
                            points.Add(point);
                            curve.ClosestPoint(point, out double param);
                            var tangent = curve.TangentAt(param);
                            tangents.Add(tangent);
                            parameters.Add(param);
                        }

                        // Add the end remnant if required by the user
                        if (includeRemnant)
                        {
                            // Without includeRemnant, the list stops at the last chord point and
                            // the final stretch up to the curve end is not output as a segment.
                            points.Add(curve.PointAtEnd);
                            tangents.Add(curve.TangentAtEnd);
                            parameters.Add(curve.Domain.T1);
                        }
                    }
                    break;

                // Exponential division: segmentsCount lengths grow by the factor exponentialBase
                // and are scaled to fill the divided span exactly. Segment i has length L * b^i /
                // (b^0 + ... + b^(n-1)). For example, b 2, n 3 and L 14 give a sum of 7,
                // increments of 2, 4 and 8, and points at 2, 6 and 14. A base of 1 gives equal
                // segments, and a base below 1 makes them shrink.
                case 3: // Exponential division

                    if (offsetFromStart > 0 && offsetFromEnd <= 0)
                    {
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        var offsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(offsetSubCurve.PointAtStart);
                        tangents.Add(offsetSubCurve.TangentAtStart);
                        parameters.Add(offsetSubCurve.Domain.T0);

                        // Compute the exponential progression
                        double curveLength = remainingCurve.GetLength();
                        double dist = 0.0;
                        double segmentsSum = 0.0;
                        // segmentsSum is the geometric series 1 + b + ... + b^(n-1). With
                        // segmentsCount 0 it stays 0 and the division loop never runs, which
                        // leaves only the span's start and end.
                        for (int i = 0; i < segmentsCount; i++)
                        {
                            segmentsSum += Math.Pow(exponentialBase, i);
                        }

                        // Add the start of the remainingCurve
                        points.Add(remainingCurve.PointAtStart);
                        // Unlike DivideByCount, the progression loop yields only the points after
                        // each increment, so the span start is added here. With the start offset,
                        // this is the split point.
                        tangents.Add(remainingCurve.TangentAtStart);
                        parameters.Add(remainingCurve.Domain.T0);

                        for (int i = 0; i < segmentsCount; i++)
                        {
                            // increment is step i's share of the span length. The running total
                            // dist reaches curveLength on the last step, up to rounding.
                            double increment = Math.Pow(exponentialBase, i) / segmentsSum * curveLength;
                            dist += increment;
                            // Rounding can push the final total just past curveLength; that step
                            // is then skipped, and the end point added after the loop takes its
                            // place.
                            if (dist > curveLength)
                            {
                                break;
                            }
                            // The point is found by arc length and its parameter through
                            // ClosestPoint. PointAtLength is evaluated twice with the same dist,
                            // once for the lookup and once for the stored point.
                            remainingCurve.ClosestPoint(remainingCurve.PointAtLength(dist), out double param);
                            points.Add(remainingCurve.PointAtLength(dist));
                            tangents.Add(remainingCurve.TangentAt(param));
                            parameters.Add(param);
                        }

                        // Add the end of the remainingCurve
                        points.Add(remainingCurve.PointAtEnd);
                        // The span end is added after the loop even though the last step normally
                        // lands on it; the point and parameter filters below remove such a copy.
                        tangents.Add(remainingCurve.TangentAtEnd);
                        parameters.Add(remainingCurve.Domain.T1);

                    }
                    else if (offsetFromStart <= 0 && offsetFromEnd > 0)
                    {
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // curveUp is the span before the end offset; the progression starts at the
                        // curve start and fills it up to the split point.
                        var curveUp = curve.Trim(curve.Domain.T0, paramEnd);
                        // Compute the exponential progression
                        double curveLength = curveUp.GetLength();
                        double dist = 0.0;
                        double segmentsSum = 0.0;
                        for (int i = 0; i < segmentsCount; i++)
                        {
                            segmentsSum += Math.Pow(exponentialBase, i);
                        }

                        // Add the start of the curveUp
                        points.Add(curveUp.PointAtStart);
                        // In this branch the curve start is the first point, because no start
                        // offset is active.
                        tangents.Add(curveUp.TangentAtStart);
                        parameters.Add(curveUp.Domain.T0);

                        for (int i = 0; i < segmentsCount; i++)
                        {
                            double increment = Math.Pow(exponentialBase, i) / segmentsSum * curveLength;
                            dist += increment;
                            if (dist > curveLength)
                            {
                                break;
                            }
                            // dist is measured from curveUp's start, which is the start of the
                            // whole curve.
                            curveUp.ClosestPoint(curveUp.PointAtLength(dist), out double param);
                            points.Add(curveUp.PointAtLength(dist));
                            tangents.Add(curveUp.TangentAt(param));
                            parameters.Add(param);
                        }

                        // Add the end of the curveUp
                        points.Add(curveUp.PointAtEnd);
                        // This end is the split point, so the trailing offset becomes its own
                        // segment after the progression segments.
                        tangents.Add(curveUp.TangentAtEnd);
                        parameters.Add(curveUp.Domain.T1);

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        // The curve end closes the list, giving the end offset its own final
                        // segment.
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);

                    }

                    else if (offsetFromStart > 0 && offsetFromEnd > 0)
                    {

                        // Both splits are taken on the whole curve; the progression is scaled to
                        // the middle span's length alone.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);

                        var startOffsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(startOffsetSubCurve.PointAtStart);
                        tangents.Add(startOffsetSubCurve.TangentAtStart);
                        parameters.Add(startOffsetSubCurve.Domain.T0);

                        // Compute the exponential progression
                        double curveLength = remainingCurve.GetLength();
                        // dist restarts at 0 on the middle span, so the first increment is
                        // measured from the start split point.
                        double dist = 0.0;
                        double segmentsSum = 0.0;
                        for (int i = 0; i < segmentsCount; i++)
                        {
                            segmentsSum += Math.Pow(exponentialBase, i);
                        }

                        // Add the start of the remainingCurve
                        points.Add(remainingCurve.PointAtStart);
                        tangents.Add(remainingCurve.TangentAtStart);
                        parameters.Add(remainingCurve.Domain.T0);

                        for (int i = 0; i < segmentsCount; i++)
                        {
                            double increment = Math.Pow(exponentialBase, i) / segmentsSum * curveLength;
                            dist += increment;
                            if (dist > curveLength)
                            {
                                break;
                            }
                            remainingCurve.ClosestPoint(remainingCurve.PointAtLength(dist), out double param);
                            points.Add(remainingCurve.PointAtLength(dist));
                            tangents.Add(remainingCurve.TangentAt(param));
                            parameters.Add(param);
                        }

                        // Add the end of the remainingCurve
                        points.Add(remainingCurve.PointAtEnd);
                        // The middle span's end is the end split point, which separates the last
                        // progression segment from the trailing offset.
                        tangents.Add(remainingCurve.TangentAtEnd);
                        parameters.Add(remainingCurve.Domain.T1);

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);
                    }
                    else
                    {
                        // Compute the exponential progression
                        double curveLength = curve.GetLength();
                        // No offsets: the progression spans the whole curve length, from the curve
                        // start to the curve end.
                        double dist = 0.0;
                        double segmentsSum = 0.0;
                        for (int i = 0; i < segmentsCount; i++)
                        {
                            segmentsSum += Math.Pow(exponentialBase, i);
                        }

                        // Add the start of the curve
                        points.Add(curve.PointAtStart);
                        tangents.Add(curve.TangentAtStart);
                        parameters.Add(curve.Domain.T0);

                        for (int i = 0; i < segmentsCount; i++)
                        {
                            double increment = Math.Pow(exponentialBase, i) / segmentsSum * curveLength;
                            dist += increment;
                            if (dist > curveLength)
                            {
                                break;
                            }
                            curve.ClosestPoint(curve.PointAtLength(dist), out double param);
                            points.Add(curve.PointAtLength(dist));
                            tangents.Add(curve.TangentAt(param));
                            parameters.Add(param);
                        }

                        // Add the end of the curve
                        points.Add(curve.PointAtEnd);
                        tangents.Add(curve.TangentAtEnd);
                        parameters.Add(curve.Domain.T1);
                    }
                    break;

                // Custom lengths: each entry is the length of one segment, laid end to end from
                // the span start, and whatever remains up to the span end becomes a final segment.
                // For example, lengths 2 and 3 on a span of 10 give points at 2 and 5 and segments
                // of 2, 3 and 5.
                case 4: // Custom lengths

                    if (offsetFromStart > 0 && offsetFromEnd <= 0)
                    {
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        var offsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(offsetSubCurve.PointAtStart);
                        tangents.Add(offsetSubCurve.TangentAtStart);
                        parameters.Add(offsetSubCurve.Domain.T0);

                        // The list must fit into the divided span, not the whole curve, so the
                        // start offset reduces the room available.
                        double curveLength = remainingCurve.GetLength();
                        double totalCustomLength = 0;
                        foreach (double len in customLengths)
                        {
                            totalCustomLength += len;
                        }
                        // A total longer than the span throws ArgumentException. A total exactly
                        // equal to the span is allowed; the last custom point then meets the span
                        // end and is filtered out as a duplicate.
                        if (totalCustomLength > curveLength)
                        {
                            throw new ArgumentException("Length of custom segments exceed of the length of curve");
                        }

                        // Add the start of the remainingCurve
                        points.Add(remainingCurve.PointAtStart);
                        // The span start is added explicitly, because the loop only yields the
                        // points after each length.
                        tangents.Add(remainingCurve.TangentAtStart);
                        parameters.Add(remainingCurve.Domain.T0);

                        double dist = 0.0;
                        // dist is the running sum of lengths. LengthParameter converts it straight
                        // into a parameter, so no ClosestPoint lookup is needed, unlike the
                        // equidistant and exponential cases.
                        for (int i = 0; i < customLengths.Count; i++)
                        {
                            dist += customLengths[i];
                            remainingCurve.LengthParameter(dist, out double param);
                            Point3d point = remainingCurve.PointAt(param);
                            points.Add(point);
                            tangents.Add(remainingCurve.TangentAt(param));
                            parameters.Add(param);
                        }

                        // Add the end of the remainingCurve
                        points.Add(remainingCurve.PointAtEnd);
                        // The span end closes the last custom segment, whose length is the span
                        // length minus the sum of the entries.
                        tangents.Add(remainingCurve.TangentAtEnd);
                        parameters.Add(remainingCurve.Domain.T1);

                    }
                    else if (offsetFromStart <= 0 && offsetFromEnd > 0)
                    {
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // curveUp, the span before the end offset, is the length the custom
                        // entries must fit into.
                        var curveUp = curve.Trim(curve.Domain.T0, paramEnd);
                        double curveLength = curveUp.GetLength();
                        double totalCustomLength = 0;
                        foreach (double len in customLengths)
                        {
                            totalCustomLength += len;
                        }
                        if (totalCustomLength > curveLength)
                        {
                            // The check uses curveUp's length, so for example a curve of length 10
                            // with offsetFromEnd 3 accepts entries summing to at most 7.
                            throw new ArgumentException("Length of custom segments exceed of the length of curve");
                        }

                        // Add the start of the curveUp
                        points.Add(curveUp.PointAtStart);
                        tangents.Add(curveUp.TangentAtStart);
                        parameters.Add(curveUp.Domain.T0);

                        double dist = 0.0;
                        for (int i = 0; i < customLengths.Count; i++)
                        {
                            dist += customLengths[i];
                            curveUp.LengthParameter(dist, out double param);
                            Point3d point = curveUp.PointAt(param);
                            points.Add(point);
                            tangents.Add(curveUp.TangentAt(param));
                            parameters.Add(param);
                        }
                        // Add the end of the curveUp
                        points.Add(curveUp.PointAtEnd);
                        // This end is the split point, which keeps the trailing offset separate
                        // from the leftover custom segment.
                        tangents.Add(curveUp.TangentAtEnd);
                        parameters.Add(curveUp.Domain.T1);

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);

                    }
                    else if (offsetFromStart > 0 && offsetFromEnd > 0)

                    {
                        // Both offsets: the entries are checked against and laid along only the
                        // middle span.
                        curve.LengthParameter(offsetFromStart, out double paramStart);
                        curve.LengthParameter(curve.GetLength() - offsetFromEnd, out double paramEnd);

                        var startOffsetSubCurve = curve.Trim(curve.Domain.T0, paramStart);
                        var remainingCurve = curve.Trim(paramStart, paramEnd);
                        var endOffsetSubCurve = curve.Trim(paramEnd, curve.Domain.T1);

                        // Add the start of the offset subcurve
                        points.Add(startOffsetSubCurve.PointAtStart);
                        tangents.Add(startOffsetSubCurve.TangentAtStart);
                        parameters.Add(startOffsetSubCurve.Domain.T0);

                        double curveLength = remainingCurve.GetLength();
                        double totalCustomLength = 0;
                        foreach (double len in customLengths)
                        {
                            totalCustomLength += len;
                        }
                        // For example, length 10 with offsets 2 and 3 leaves a span of 5, so
                        // entries summing to more than 5 throw.
                        if (totalCustomLength > curveLength)
                        {
                            throw new ArgumentException("Length of custom segments exceed of the length of curve");
                        }

                        // Add the start of the remainingCurve
                        points.Add(remainingCurve.PointAtStart);
                        tangents.Add(remainingCurve.TangentAtStart);
                        parameters.Add(remainingCurve.Domain.T0);

                        double dist = 0.0;
                        for (int i = 0; i < customLengths.Count; i++)
                        {
                            dist += customLengths[i];
                            remainingCurve.LengthParameter(dist, out double param);
                            Point3d point = remainingCurve.PointAt(param);
                            points.Add(point);
                            tangents.Add(remainingCurve.TangentAt(param));
                            parameters.Add(param);
                        }

                        // Add the end of the remainingCurve
                        points.Add(remainingCurve.PointAtEnd);
                        // The middle span's end is the end split point; the segment before it
                        // takes up whatever the entries left over.
                        tangents.Add(remainingCurve.TangentAtEnd);
                        parameters.Add(remainingCurve.Domain.T1);

                        // Add the end of the offset subcurve
                        points.Add(endOffsetSubCurve.PointAtEnd);
                        tangents.Add(endOffsetSubCurve.TangentAtEnd);
                        parameters.Add(endOffsetSubCurve.Domain.T1);

                    }
                    else
                    {
                        // No offsets: the entries are checked against and laid along the whole
                        // curve.
                        double curveLength = curve.GetLength();
                        double totalCustomLength = 0;
                        foreach (double len in customLengths)
                        {
                            totalCustomLength += len;
                        }
                        if (totalCustomLength > curveLength)
                        {
                            throw new ArgumentException("Length of custom segments exceed of the length of curve");
                        }

                        // Add the start of the curve
                        points.Add(curve.PointAtStart);
                        tangents.Add(curve.TangentAtStart);
                        parameters.Add(curve.Domain.T0);

                        double dist = 0.0;
                        for (int i = 0; i < customLengths.Count; i++)
                        {
                            // Each cumulative length is measured from the curve start, so entries
                            // 2 and 3 put points at 2 and 5.
                            dist += customLengths[i];
                            curve.LengthParameter(dist, out double param);
                            Point3d point = curve.PointAt(param);
                            points.Add(point);
                            tangents.Add(curve.TangentAt(param));
                            parameters.Add(param);
                        }

                        // Add the end of the curve
                        points.Add(curve.PointAtEnd);
                        // The curve end closes the final leftover segment.
                        tangents.Add(curve.TangentAtEnd);
                        parameters.Add(curve.Domain.T1);
                    }

                    break;
            }

            // Remove the duplicated values from the lists
            var uniquePoints = new List<Point3d>();
            // Each list is filtered into a new list that keeps first occurrences in the order they
            // were appended, with no sorting. Tolerances use RhinoMath.SqrtEpsilon, as a 3D
            // distance for points and as an absolute difference for parameters.
            var uniqueTangents = new List<Vector3d>();
            var uniqueParameters = new List<double>();

            // Remove duplicates from points
            if (points != null)
            {
                foreach (var point in points)
                {
                    // The search makes this quadratic in the number of points. A point within
                    // rounding of a kept one (a last division landing on the end) is the same
                    // point. Parameters are filtered on their own, so a closed curve keeps both
                    // end parameters.
                    if (!uniquePoints.Exists(p => p.EpsilonEquals(point, Rhino.RhinoMath.SqrtEpsilon)))
                    {
                        uniquePoints.Add(point);
                    }
                }
            }
            // Remove duplicates from tangents
            if (tangents != null)
            {
                for (int i = 0; i < tangents.Count; i++)
                {
                    // A tangent is kept with its division point, so Tangents stays in step with
                    // Points.
                    if (points.FindIndex(p => p.EpsilonEquals(points[i], Rhino.RhinoMath.SqrtEpsilon)) == i)
                    {
                        uniqueTangents.Add(tangents[i]);
                    }
                }
            }
            // Remove duplicates from parameters
            if (parameters != null)
            {
                // Removing duplicate parameters matters most here, because the sub-curves are
                // built from this list and a repeated parameter, or one within rounding of it,
                // would ask Trim for a zero-length span.
                foreach (var param in parameters)
                {
                    // For example, parameters 0, 2.5 and 2.5 plus a tiny rounding difference keep
                    // only 0 and 2.5. Because nothing is sorted, the pieces below follow the order
                    // in which the branches appended their parameters.
                    if (!uniqueParameters.Exists(t => Math.Abs(t - param) <= Rhino.RhinoMath.SqrtEpsilon))
                    {
                        uniqueParameters.Add(param);
                    }
                }
            }

            //Iterate through the parameters list and extract the subcurves
            for (int i = 0; i < uniqueParameters.Count - 1; i++)
            {
                // Consecutive pairs of kept parameters bound each piece, so n parameters give n -
                // 1 curves, and zero or one parameter gives none. Every piece is cut from the
                // whole curve, so parameters recorded from a trimmed span are used as positions in
                // the whole curve's domain.
                double start = uniqueParameters[i];
                double end = uniqueParameters[i + 1];
                var subCurve = curve.Trim(start, end);
                curves.Add(subCurve);
            }

            // Points and Parameters are filtered separately, so their counts can differ; for
            // example, on a closed curve the coinciding start and end points collapse into one,
            // while their two parameters both remain.
            return (uniquePoints, uniqueTangents, uniqueParameters, curves);
        }
    }
}
