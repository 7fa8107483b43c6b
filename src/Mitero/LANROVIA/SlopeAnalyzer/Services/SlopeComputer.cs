/*
 * Measures face slopes and turns typed slope input into the same measure: the angle in radians
 * between a normal and +Z, which is 0 for a flat upward face and π/2 for a vertical one. Invalid
 * input shows an error dialog and returns double.MinValue, which marks a failure to callers.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Linq;

namespace Mitero.LANROVIA.SlopeAnalyzer.Services
{
    public class SlopeComputer
    {
        /// <summary>
        /// Planar faces use their one stored normal, so pointOnFace is ignored for them; other
        /// faces are measured at the given UV point.
        /// </summary>
        public double GetSlopeForFace(Face face, UV pointOnFace)
        {
            double slopeDeg = double.MinValue;

            PlanarFace pf = face as PlanarFace;

            if (pf != null)
            {
                // AngleTo gives a value from 0 to π, so a downward-facing face returns π.
                slopeDeg = XYZ.BasisZ.AngleTo(pf.FaceNormal.Normalize());

            }
            else
            {
                slopeDeg = XYZ.BasisZ.AngleTo(face.ComputeNormal(pointOnFace));
            }
            return slopeDeg;
        }

        // calculate degree on face given a point on
        public double GetSlopeOnFaceAtPoint(Face face, UV point)
        {
            return XYZ.BasisZ.AngleTo(face.ComputeNormal(point));
        }

        // convert different unit into a degree uom
        public double ConvertUserInputToSlope(string pattern, string value)
        {
            string message = ""; // warning message if the input is out of specified range
            switch (pattern)
            {
                case "Degree":
                    if (double.TryParse(value, out double degree) && degree >= 0 && degree <= 90)
                    {
                        return degree * Math.PI / 180;
                    }
                    else
                    {
                        message = "Input is invalid, input should be a value between 0-90, number only.";
                        TaskDialog.Show("Error", message);
                        return double.MinValue;
                    }
                case "Proportion":
                    // Any non-negative number is accepted, so values above 1 give angles above
                    // 45°.
                    if (double.TryParse(value, out double proportion) && proportion >= 0)
                    {
                        return Math.Atan(proportion);
                    }else
                    {
                        message = "Input is invalid, input should be a value between 0-1, number only.";
                        TaskDialog.Show("Error", message);
                        return double.MinValue;
                    }
                case "Inch/Feet":
                    bool flag = false; // intermediate value to discern if the input string is invalid
                    // With a slash, the two parts are combined as s[0] + s[1]/12 and then divided
                    // by 12: "1/6" gives 1 + 0.5 = 1.5 and atan(0.125).
                    if (value.Contains("/"))
                    {
                        var s = value.Trim().Split('/');
                        if (s.Count() == 0 || s.Count() > 2)
                        {
                            flag = true;
                        }
                        // A trailing inch mark on the second part is cut off, so 1/6" is read the
                        // same as 1/6.
                        if (s[1].Contains("\""))
                        {
                            s[1] = s[1].Split('"')[0];
                        }
                        flag |= !double.TryParse(s[0], out double feet);
                        flag |= !double.TryParse(s[1], out double inch);
                        if (!flag)
                        {
                            var res = feet + inch / 12d;
                            // Only combined values below 12 are converted; larger values show the
                            // error dialog and return double.MinValue.
                            if (res < 12)
                            {
                                return Math.Atan(res / 12d);
                            }
                            else
                            {
                                flag = true;
                            }
                        }
                    }
                    else
                    {
                        // Without a slash the whole value is taken as inches from 0 to 12, giving
                        // angles up to atan(1), which is 45°.
                        if(double.TryParse(value, out double overAllInches) && overAllInches >= 0 && overAllInches <= 12)
                        {
                            return Math.Atan(overAllInches / 12d);
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                    if (flag)
                    {
                        message = "Input is invalid, input should be a value between 0-12, number only.";
                        TaskDialog.Show("Error", message);
                        return double.MinValue;
                    }
                    break;
                default:
                    return double.MinValue;
            }
            return double.MinValue;
        }
    }
}
