/*
 * Turns a list of path places into CSV text one row at a time: a quoted header, then one row per
 * place on each ExportLine call, then a footer with totals supplied by the caller. Text fields are
 * quoted, numeric fields are written as they are, and the field separator is chosen by the
 * constructor.
 */
using System.Collections.Generic;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

internal class CsvExport
{
    protected string _fieldSeparator;
    protected List<PathListModel> _elements;
    /// <summary>
    /// Cursor into _elements, advanced by ExportLine; nothing resets it, so an instance exports its
    /// list only once.
    /// </summary>
    private int idx;

    public CsvExport()
    {
        _fieldSeparator = ",";
    }

    public CsvExport(List<PathListModel> Elements)
    {
        _fieldSeparator = ",";
        _elements = Elements;
    }

    public CsvExport(List<PathListModel> Elements, string fieldSeparator)
    {
        _fieldSeparator = fieldSeparator;
        _elements = Elements;
    }

    public string BuildHeader()
    {
        return string.Join(_fieldSeparator, new[] {
            Columnn("Id"),
            Columnn("Include"),
            Columnn("Room Number"),
            Columnn("Room Name"),
            Columnn("Level Id"),
            Columnn("Level Name"),
            Columnn("Location X"),
            Columnn("Location Y"),
            Columnn("Location Z"),
            Columnn("Distance"),
            Columnn("Travel Time"),
        });
    }

    public string BuildFooter(double distance, double travelTime)
    {
        var sdistance = "";
        // Positive totals are printed, negative ones (the -1 of an empty analysis) become N/A, and
        // zero leaves the cell empty.
        if (distance > 0) sdistance = distance.ToString();
        if (distance < 0) sdistance = "N/A";

        var stravelTime = "";
        if (travelTime > 0) stravelTime = travelTime.ToString();
        if (travelTime < 0) stravelTime = "N/A";

        // Reads the first element's level, so the list must be non-empty.
        return string.Join(_fieldSeparator, new[] {
            FieldNum(""),
            FieldStr(""),
            FieldNum(""),
            FieldStr("Total:"),
            FieldNum(_elements[0].Level.Id.ToString()),
            FieldStr(_elements[0].Level.Name),
            FieldNum(""),
            FieldNum(""),
            FieldNum(""),
            FieldNum(sdistance),
            FieldNum(stravelTime),
        });
    }

    public string ExportLine()
    {
        // Returns null once every row is written, or at a null entry, which ends the caller's loop
        // there.
        if (_elements.Count <= idx)
            return null;

        if (_elements[idx] == null)
            return null;

        // The distance and travel time columns stay blank here and are filled only in the footer.
        var line = string.Join(_fieldSeparator, new[] {
            FieldNum(_elements[idx].Id.ToString()),
            FieldBool(_elements[idx].Include),
            FieldNum(_elements[idx].RoomNumber.ToString()),
            FieldStr(_elements[idx].RoomName),
            FieldNum(_elements[idx].Level.Id.ToString()),
            FieldStr(_elements[idx].Level.Name),
            FieldNum(_elements[idx].ControlPoint.PointX.ToString()),
            FieldNum(_elements[idx].ControlPoint.PointY.ToString()),
            FieldNum(_elements[idx].ControlPoint.PointZ.ToString()),
            FieldNum(""),
            FieldNum(""),
        });

        idx++;

        return line;
    }

    protected string Quote(string s)
    {
        if (string.IsNullOrEmpty(s))
            s = "";

        // Doubles embedded quotes, so a"b becomes "a""b"; null or empty input gives an empty
        // quoted field.
        return "\"" + s.Replace("\"", "\"\"") + "\"";
    }

    protected string Columnn(string s) => Quote(s);

    protected string FieldStr(string s) => Quote(s);

    protected string FieldNum(string s) => s;

    protected string FieldBool(bool s) => Quote(s ? "Yes" : "No");
}
