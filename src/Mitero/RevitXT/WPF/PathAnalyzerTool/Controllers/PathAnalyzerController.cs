/*
 * Drives a path-of-travel tool on the active plan view. The constructor reads rooms grouped by
 * level, keeps the levels that hold at least two of them, and loads the saved UI template, whose
 * ordered place list drives everything else. PreparePlacesList turns the included places into
 * consecutive from-to pairs. Calculate turns those pairs into Revit paths inside a transaction it
 * rolls back, keeping only their lengths and times; Execute creates the same paths and reports
 * failures. The list-editing methods change the active template and record how it was modified,
 * and ExportToCSV writes the places plus the totals from Calculate to a semicolon-separated file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.WPF.PathAnalyzerTool.Models;
using Mitero.RevitXT.WPF.Properties;
using static System.Environment;
using BCol = Autodesk.Revit.DB.BuiltInCategory;
using Math = System.Math;
using Settings = Mitero.RevitXT.WPF.Properties.Settings;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool.Controllers;

internal class PathAnalyzerController : RvtController
{
    private const string CSV_FILE_NAME = "paths.csv";
    /// <summary>
    /// Win32 error codes compared with the low word of an IOException's HRESULT in IsFileLocked.
    /// </summary>
    private const int ERROR_SHARING_VIOLATION = 32;
    private const int ERROR_LOCK_VIOLATION = 33;
    private readonly List<Level> _levels;
    /// <summary>
    /// Rooms keyed by level id, each list sorted by room name and then by numeric room number.
    /// </summary>
    private readonly Dictionary<long, List<Room>> _rooms;
    private readonly LineStylesModel lineStyles;

    private readonly bool isPlanView;
    private readonly string userHomeDirectory;

    /// <summary>
    /// Shared by StartTransaction, Commit and Rollback, and replaced whenever it is missing or no
    /// longer valid.
    /// </summary>
    private Transaction tx;

    public UiPathAnalyzerModel UiModel { get; set; }

    public Parameter ActiveLevel { get; set; }

    internal GraphicsStyle SelectedLineStyle { get; private set; }

    /// <summary>
    /// Builds a new unit helper from the document units on every access.
    /// </summary>
    private ProjectUnitData Pud => new(Doc.GetUnits(), UiApp);

    public PathAnalyzerController(UIApplication uiapp) : base(uiapp)
    {
        // Stays false unless the view is a plan, a template was loaded, and both rooms and levels
        // were found.
        IsValid = false;
        _levels = new List<Level>();
        _rooms = new Dictionary<long, List<Room>>();
        isPlanView = Doc.ActiveView is ViewPlan;

        if (!isPlanView)
        {
            Logs.Add(new LogModel("Cannot operate in current view. Please open planary view to continue."
                .Translate(), LogLevel.Error));
            // Returns before rooms, settings, the home folder and line styles are set.
            return;
        }

        // Data must be read before settings, because loading the template calls GetSelectedLevel,
        // which relies on the filtered level list.
        ReadData();
        LoadSettings();

        if (UiModel == null)
            Logs.Add(new LogModel("Your configuration is probably corrupted. Cannot operate without a valid template. Please fix configuration manually or create a new default template."
                .Translate(), LogLevel.Error));
        else
            IsValid = true;

        userHomeDirectory = GetFolderPath(SpecialFolder.MyDocuments);

        switch (OSVersion.Platform)
        {
            // If this is a Unix type of OS, then we are probably on a Mac, add '/' at the end
            case PlatformID.Unix:
            case PlatformID.MacOSX:
                userHomeDirectory = userHomeDirectory.EnsureEndsWith("/");
                break;
            // Probably on a Windows OS, add '\' at the end
            case PlatformID.Win32S:
            case PlatformID.Win32Windows:
            case PlatformID.Win32NT:
            case PlatformID.WinCE:
                userHomeDirectory = userHomeDirectory.EnsureEndsWithBackslash();
                break;
        }

        lineStyles = new LineStylesModel(Doc);
        SelectedLineStyle = null;

        IsValid = IsValid && _rooms.Count > 0 && _levels.Count > 0;
    }

    public override void ReadData()
    {
        // Order matters: ReadLevels keeps only levels for which HasRoomsInLevel finds rooms
        // already stored in _rooms.
        ReadRooms();
        ReadLevels();
    }

    private void ReadRooms()
    {
        var rooms = new List<Element>();
        var roomsFromModel = Selection.GetFromModel(Doc, BCol.OST_Rooms);

        foreach (var r in roomsFromModel)
        {
            if (r is not { IsValidObject: true })
                continue;

            // Rooms without a point location are skipped, since a place's control point is taken
            // from that point.
            if (r.Location is not LocationPoint { Point: not null })
                continue;

            rooms.Add(r);
        }

        if (rooms.Count == 0)
        {
            Logs.Add(new LogModel("There are no rooms in this model.".Translate(), LogLevel.Error));
            return;
        }

        // Ties on name are broken by the room number read as a number, so numbers 2 and 10 sort as
        // 2 then 10 rather than as text.
        rooms.Sort((a, b) =>
        {
            var cmp = a.GetRoomName().CompareTo(b.GetRoomName());
            if (cmp == 0)
                cmp = a.GetRoomNumber().ToDouble().CompareTo(b.GetRoomNumber().ToDouble());

            return cmp;
        });

        // Grouping keeps the sorted order inside each level's list.
        foreach (var group in rooms.GroupBy(g => g.GetLevel().Id).ToList())
            _rooms.Add(group.Key.IntegerValueEx(), group.Cast<Room>().ToList());
    }

    private void ReadLevels()
    {
        foreach (var l in Selection.GetFromModel(Doc, BCol.OST_Levels).OfType<Level>())
            if (l is { IsValidObject: true } && HasRoomsInLevel(l.Id.IntegerValueEx()))
                _levels.Add(l);

        if (_levels.Count == 0)
        {
            Logs.Add(new LogModel("There are no levels containing rooms in a model.".Translate(), LogLevel.Error));
            return;
        }

        // Lowest elevation first, so GetSelectedLevel falls back to the lowest level.
        _levels.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));

        //try to get level from view
        var associatedLevelParam = Doc.ActiveView.LookupParameter("Associated Level");
        // Kept as a parameter, whose string value GetSelectedLevel matches against level names.
        if (associatedLevelParam != null) ActiveLevel = associatedLevelParam;
    }

    public override void LoadSettings()
    {
        var json = Settings.Default.UiPathAnalyzerModel;
        UiModel = UiPathAnalyzerModel.LoadJson(json, GetSelectedLevel());
    }

    public void PostData()
    {
    }

    public override void SaveSettings()
    {
        // Only templates marked as modified by the list-editing methods are written back.
        if (!UiModel.IsTemplateModified())
            return;

        Settings.Default.UiPathAnalyzerModel = UiModel.GetJson();
        Settings.Default.Save();
    }

    public override void SaveData()
    {
    }

    internal PathAnalysis Calculate()
    {
        // The paths exist only to be measured; the Rollback below removes them from the model
        // again.
        StartTransaction("PathOfTravelCalculation");

        var pathToCalc = new PathAnalysis(Pud);

        foreach (var place in PreparePlacesList())
        {
            var path = GetPathOfTravel(place, out var status);

            // A failed pair clears all collected results and stops the loop, so Distance and
            // TravelTime then read -1.
            if (status != PathOfTravelCalculationStatus.Success)
            {
                pathToCalc.Dispose();
                break;
            }

            // Only the length and time parameters are copied before the element handle is
            // released.
            pathToCalc.Add(path);
            path.Dispose();
        }

        Rollback();

        return pathToCalc;
    }

    public override void Execute()
    {
        var errors = new List<string>();

        foreach (var place in PreparePlacesList())
        {
            var path = GetPathOfTravel(place, out var status);

            if (status != PathOfTravelCalculationStatus.Success)
            {
                errors.Add($"{errors.Count + 1}. Error creating path \"{place.FromPlace.RoomNumber} {place.FromPlace.RoomName}\" --> \"{place.ToPlace.RoomNumber} {place.ToPlace.RoomName}\"");
            }
            else
            {
                path?.Dispose();
            }
        }

        // All failures are reported together as one exception, one numbered line per failed pair.
        if (errors.Count > 0)
            throw new ArgumentException(string.Join("\n", errors));
    }

    public void ExportToCSV()
    {
        using var folderDialog = new FolderBrowserDialog();
        // userHomeDirectory ends in a separator, so GetDirectoryName returns the Documents folder
        // itself rather than its parent.
        folderDialog.SelectedPath = Path.GetDirectoryName(userHomeDirectory);

        if (folderDialog.ShowDialog() != DialogResult.OK)
            return;

        if (string.IsNullOrEmpty(folderDialog.SelectedPath))
            return;

        var csvFile = folderDialog.SelectedPath.EnsureEndsWithBackslash() + CSV_FILE_NAME;

        try
        {
            using var sw = new StreamWriter(csvFile);

            // Rows come from the template's full place list, including excluded places, while the
            // totals come from Calculate, which measures only included pairs.
            var csvExport = new CsvExport(GetPaths(), ";");
            var pathToCalc = Calculate();
            var line = csvExport.ExportLine();

            // With no rows, the file is left empty, with no header or footer.
            if (line == null)
            {
                sw.Flush();
                sw.Close();
                return;
            }

            sw.WriteLine(csvExport.BuildHeader());
            while (line != null)
            {
                sw.WriteLine(line);
                line = csvExport.ExportLine();
            }

            var csvDistance = pathToCalc.ConvertDistanceToMetric(pathToCalc.Distance);
            // Truncated to two decimals, so 12.345 becomes 12.34; a -1 total stays -1 and
            // BuildFooter prints it as N/A.
            var csvTravelTime = Math.Floor(pathToCalc.TravelTime * 100) / 100;

            sw.WriteLine(csvExport.BuildFooter(csvDistance, csvTravelTime));

            sw.Flush();
            sw.Close();
        }
        catch (IOException e)
        {
            using var dialog = new TaskDialog("Invalid file...");

            dialog.MainInstruction = "Cannot write to specified file!";
            dialog.CommonButtons = TaskDialogCommonButtons.Close;
            dialog.DefaultButton = TaskDialogResult.Close;

            // A locked file shows the system message; any other I/O failure shows the target path.
            if (IsFileLocked(e))
                dialog.MainContent = e.Message;
            else
                dialog.MainContent = "Unable to create file: '" + csvFile + "'";

            dialog.Show();
        }
    }

    public bool IsPlanView() => isPlanView;

    public List<Level> GetLevels() => _levels;

    public List<Room> GetRoomsFromLevel(long lid)
    {
        if (!_rooms.ContainsKey(lid))
            return null;

        return _rooms[lid];
    }

    /// <summary>
    /// Requires at least two rooms, the fewest that can form one from-to pair.
    /// </summary>
    public bool HasRoomsInLevel(long lid) => _rooms.ContainsKey(lid) && _rooms[lid].Count >= 2;

    public Level GetSelectedLevel()
    {
        Level selectedLevel = null;

        // Matches the view's associated level by name; when there is no match or no such
        // parameter, the first level by elevation is used, or null when there are no levels.
        if (ActiveLevel != null)
            selectedLevel = GetLevels().Find(x => x.Name == ActiveLevel.AsString());

        selectedLevel ??= GetLevels().FirstOrDefault();

        return selectedLevel;
    }

    internal List<PathListModel> GetPaths() => UiModel.ActiveTemplate.Places;

    internal List<PathListModel> GetEmptyPath() => new()
    {
        new PathListModel(GetSelectedLevel())
    };

    internal List<LineStyleModel> GetLineStyles() => lineStyles.GetList();

    internal void SetLineStyle(LineStyleModel lineStyle)
    {
        // Null when no style is chosen, which makes GetPathOfTravel colour the paths instead.
        SelectedLineStyle = lineStyle?.Line?.GetGraphicsStyle(GraphicsStyleType.Projection);
    }

    internal void PreparePlaces(PathAnalyzerTemplate activeTemplate)
    {
        // An empty template gets one placeholder row for the selected level.
        if (activeTemplate.Places == null || activeTemplate.Places.Count == 0)
        {
            activeTemplate.Places = GetEmptyPath();
        }
    }

    internal void AddPath(Room room)
    {
        // A lone entry with Id 0 is treated as the placeholder and replaced by the first real
        // room.
        if (UiModel.ActiveTemplate.Places.Count == 1 && UiModel.ActiveTemplate.Places[0].Id == 0)
        {
            UiModel.ActiveTemplate.Places.RemoveAt(0);
        }

        UiModel.ActiveTemplate.Places.Add(new PathListModel(room));
        UiModel.SetTemplateMode(UiPathAnalyzerModel.Modify.Insert);
    }

    internal void EditPath(PathListModel selectedItem, Room room)
    {
        UiModel.ActiveTemplate.Places[UiModel.ActiveTemplate.Places.FindIndex(i => i == selectedItem)] =
            new PathListModel(room);
        UiModel.SetTemplateMode(UiPathAnalyzerModel.Modify.Edit);
    }

    internal void DelPath(PathListModel item)
    {
        UiModel.ActiveTemplate.Places.Remove(item);
        UiModel.SetTemplateMode(UiPathAnalyzerModel.Modify.Delete);
    }

    internal void MovePath(PathListModel item, int direction)
    {
        var index = FindItemInPath(item);

        // Out-of-range moves are ignored: moving index 0 by -1, or the last item by +1, does
        // nothing.
        if (index + direction < 0)
            return;

        if (index + direction >= UiModel.ActiveTemplate.Places.Count)
            return;

        UiModel.ActiveTemplate.Places.Remove(item);
        UiModel.ActiveTemplate.Places.Insert(index + direction, item);

        UiModel.SetTemplateMode(UiPathAnalyzerModel.Modify.Reorder);
    }

    internal int FindItemInPath(PathListModel item)
    {
        // Returned for an empty list so that index plus any small direction stays below zero in
        // MovePath, e.g. -1000 + 1.
        if (UiModel.ActiveTemplate.Places.Count == 0)
            return -1000;

        return UiModel.ActiveTemplate.Places.FindIndex(i => i == item);
    }

    private List<PathAnalyzerPlaceModel> PreparePlacesList()
    {
        var ret = new List<PathAnalyzerPlaceModel>();
        // Collects one pair at a time; each completed pair's end becomes the next pair's start.
        var rto = new PathAnalyzerPlaceModel();

        foreach (var path in GetPaths())
        {
            // Looks for the room on the selected level whose id equals the place's id; when none
            // is found, the control point is set from null.
            var from = GetRoomsFromLevel(GetSelectedLevel()?.Id.IntegerValueEx() ?? -1)
                         ?.Find(x => x.Id.IntegerValueEx() == path.Id);

            var or = (from?.Location as LocationPoint)?.Point;

            // Done before the Include check, so excluded places also get their point refreshed.
            path.SetControlPoint(or);

            if (!path.Include)
                continue;

            // Included places A, B, C give the pairs A-B and B-C; a single included place gives no
            // pairs.
            if (rto.FromPlace == null)
                rto.FromPlace = path;
            else
            {
                rto.ToPlace = path;
                ret.Add(rto);
                rto = new PathAnalyzerPlaceModel
                {
                    FromPlace = path
                };
            }
        }

        return ret;
    }

    private PathOfTravel GetPathOfTravel(PathAnalyzerPlaceModel place, out PathOfTravelCalculationStatus status)
    {
        var outPath = PathOfTravel.Create(ActiveView, place.FromPlace.GetControlPoint(), place.ToPlace.GetControlPoint(), out status);

        // A chosen line style takes precedence; otherwise the path is drawn red (255, 0, 0) in the
        // active view.
        if (SelectedLineStyle != null)
        {
            if (outPath != null)
                outPath.LineStyle = SelectedLineStyle.Id;
        }
        else if (outPath != null)
        {
            outPath.SetColor(ActiveView, 255, 0, 0);
        }

        return outPath;
    }

    private bool IsFileLocked(IOException e)
    {
        // Keeps the low 16 bits of the HRESULT, so 0x80070020 becomes 32, a sharing violation.
        var errorCode = Marshal.GetHRForException(e) & ((1 << 16) - 1);

        return errorCode is ERROR_SHARING_VIOLATION or ERROR_LOCK_VIOLATION;
    }

    public void StartTransaction(string name)
    {
        // Reuses an open transaction, so repeated calls do not start a second one.
        if (tx is not { IsValidObject: true })
            tx = new Transaction(Doc);

        if (!tx.HasStarted())
            tx.Start(name);
    }

    public void Commit()
    {
        // Does nothing when no transaction was started; the transaction is disposed after it ends,
        // so the next StartTransaction creates a new one.
        if (tx?.IsValidObject != true || !tx.HasStarted())
            return;

        tx.Commit();
        tx.Dispose();
    }

    public void Rollback()
    {
        if (tx?.IsValidObject != true || !tx.HasStarted())
            return;

        tx.RollBack();
        tx.Dispose();
    }
}
