/*
 * Wraps the application's shared parameter file: the constructor records the file Revit currently
 * uses and opens it, and LoadFile can switch Revit to another file, opening its definitions into
 * DefFile and setting FileExists. Lookups and AddToFile go through DefFile and do nothing unless
 * FileExists is set, while Delete and UpdateDefinition edit the text file directly through
 * FileUtility, matching lines by GUID. WriteAccess decides whether the file can be written from
 * its attributes and access rules. PropertyComparer sorts objects by one property, numerically
 * whenever both values parse as numbers.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.Library.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Mitero.RevitXT.Library
{
    public class SharedParameters : IDisposable
    {
        private UIApplication _uiapp;
        private Document _doc;
        public DefinitionFile DefFile { get; set; }
        public bool FileExists { get; set; }
        public bool ResetSharedParameterFile { get; set; }
        /// <summary>
        /// Path of the file currently loaded; LoadFile and ReloadFile, the text edits and the
        /// write-access check all use it.
        /// </summary>
        private string _defaultFile = string.Empty;
        /// <summary>
        /// Path the application used when this object was built, kept so Dispose can switch
        /// back to it.
        /// </summary>
        private string _oldFile = string.Empty;
        public SharedParameters(UIApplication uiapp)
        {
            ResetSharedParameterFile = false;
            _uiapp = uiapp;
            _doc = (Document)_uiapp.ActiveUIDocument.Document;
            _defaultFile = _uiapp.Application.SharedParametersFilename;
            _oldFile = _defaultFile;
            // If the application has no existing shared parameter file, LoadFile does nothing,
            // FileExists stays false and every lookup returns false, null or an empty list.
            LoadFile(_defaultFile);
        }

        /// <summary>
        /// Restores the original file only when another file was loaded and
        /// ResetSharedParameterFile was set to true.
        /// </summary>
        public void Dispose()
        {
            if (!_defaultFile.IsEqualTo(_oldFile) && ResetSharedParameterFile)
            {
                LoadFile(_oldFile);
            }
        }
        public void LoadFile(string fname)
        {
            // For a path that does not exist, nothing changes: DefFile, FileExists and the
            // application's file keep their earlier values.
            if (System.IO.File.Exists(fname))
            {
                try
                {
                    _defaultFile = fname;
                    _uiapp.Application.SharedParametersFilename = fname;
                    // OpenSharedParameterFile reads whatever file SharedParametersFilename names,
                    // which is why the name is set first.
                    DefFile = _uiapp.Application.OpenSharedParameterFile();
                    FileExists = DefFile != null;
                }
                catch (Exception e1)
                {
                    // Errors are logged and not rethrown, so callers see no exception;
                    // _defaultFile already holds the new path even though DefFile may still belong
                    // to the earlier file.
                    MiteroLog.LogError(e1.Message);
                }
            }
        }

        internal void ReloadFile()
        {
            LoadFile(_defaultFile);
        }

        public bool Exists(string name)
        {
            return Exists(name, string.Empty, out DefinitionGroup group, out Definition definition);
        }

        /// <summary>
        /// Searches groups in file order and returns the first definition named name; an empty
        /// groupName searches every group.
        /// </summary>
        public bool Exists(string name, string groupName, out DefinitionGroup group, out Definition definition)
        {
            group = null;
            definition = null;

            if (FileExists)
            {
                foreach (DefinitionGroup def_grp in DefFile.Groups)
                {
                    // group is set as soon as a group matches, even if the definition is missing,
                    // so a false result can still return the group; with a group named "Walls"
                    // lacking "Width", AddToFile then adds "Width" to "Walls" instead of creating
                    // a second group.
                    if (groupName.IsEqualTo(def_grp.Name) || groupName.IsEmpty())
                    {
                        group = def_grp;
                        foreach (Definition def in def_grp.Definitions)
                        {
                            if (def.Name.IsEqualTo(name))
                            {
                                group = def_grp;
                                definition = def;
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the existing definition when one is found, otherwise a new one; returns null
        /// when no file is loaded, when the file is not writable (after a message to the user) or
        /// when no group is available.
        /// </summary>
        public Definition AddToFile(string paramName, string groupName, ForgeTypeId type, bool visible)
        {
            if (FileExists)
            {
                if (Exists(paramName, groupName, out DefinitionGroup group, out Definition definition))
                {
                    return definition;
                }
                if (IsFileReadOnly())
                {
                    Mitero.Library.Messages.ShowInfo(Locale._T("Read only"), Locale._T("File is read only, please choose different shared parameter file."));
                }
                else
                {
                    if (group == null)
                    {
                        // No group with this name exists yet, so a new one is created in the file.
                        group = DefFile.Groups.Create(groupName);
                    }
                    if (group != null)
                    {
                        // New definitions are always user-modifiable, shown even when they have no
                        // value, with an empty description; only visibility comes from the caller.
                        ExternalDefinitionCreationOptions def_opt = new ExternalDefinitionCreationOptions(paramName, type);
                        def_opt.Visible = visible;
                        def_opt.UserModifiable = true;
                        def_opt.HideWhenNoValue = false;
                        def_opt.Description = string.Empty;

                        return group.Definitions.Create(def_opt);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Removes every line of the file that contains the GUID text; a GUID of hex digits and
        /// hyphens has no regex metacharacters, so it matches literally. DefFile still holds the
        /// old definitions until ReloadFile or LoadFile reopens the file.
        /// </summary>
        public void Delete(Definition def, string guid)
        {
           FileUtility.RemoveLine(_defaultFile, $@"^.*{guid}.*$");
        }
        /// <summary>
        /// Returns group names in the order DefFile yields them, or an empty list when no file is
        /// loaded.
        /// </summary>
        public  List<string> GetGroups()
        {
            List<string> groups = new List<string> { };
            if (FileExists)
            {
                foreach (DefinitionGroup def_grp in DefFile.Groups)
                {
                    groups.Add(def_grp.Name);
                }
            }
            return groups;
        }

        /// <summary>
        /// Returns the first group whose name matches, or null when none matches or no file is
        /// loaded.
        /// </summary>
        internal DefinitionGroup GetGroup(string paramGroup)
        {
            if (FileExists)
            {
                foreach (DefinitionGroup def_grp in DefFile.Groups)
                {
                    if (def_grp.Name.IsEqualTo(paramGroup))
                    {
                        return def_grp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The old group and parameter names only decide whether a rewrite happens; the line that
        /// is replaced is found by the guid argument, and DefFile is not refreshed afterward.
        /// </summary>
        internal void UpdateDefinition(string oldGroupName, string oldParameterName, string groupName, string guid, string parameterName, string parameterType, bool visible)
        {

            if (FileExists)
            {
                // index is the matched group's 1-based position in DefFile.Groups, because it
                // grows for every group scanned, matching or not; for the third group it is 3.
                int index = 1;
                foreach (DefinitionGroup def_grp in DefFile.Groups)
                {
                    if (oldGroupName.IsEqualTo(def_grp.Name))
                    {
                        foreach (Definition def in def_grp.Definitions)
                        {
                            if (oldParameterName.IsEqualTo(def.Name))
                            {
                                // Tab-separated PARAM line: GUID, name, type, group index and 1 or
                                // 0 for visibility, so parameter "Width" of type "LENGTH" in the
                                // second group, visible, becomes PARAM, the GUID, Width, LENGTH, 2
                                // and 1.
                                int newIndex = DefFile.Groups.Cast<DefinitionGroup>().ToList().FindIndex(g => g.Name.IsEqualTo(groupName)) + 1;
                                string newLine = $"PARAM\t{guid}\t{parameterName}\t{parameterType}\t{(newIndex > 0 ? newIndex : index)}\t{(visible ? 1 : 0)}";
                                FileUtility.ReplaceLine(_defaultFile, $@"^.*{guid}.*$", newLine);
                            }
                        }
                    }
                    index++;
                }
            }

        }

        internal bool IsFileReadOnly()
        {
            // Checks the currently loaded file, not the one the application started with.
            return !WriteAccess(_defaultFile);

        }

        /// <summary>
        /// File.GetAttributes throws for a missing path, so fileName must name an existing file.
        /// The order matters: a read-only attribute fails first, then any Deny rule wins, and only
        /// then is an Allow rule looked for.
        /// </summary>
        public static bool WriteAccess(string fileName)
        {

            if ((System.IO.File.GetAttributes(fileName) & FileAttributes.ReadOnly) != 0)
            {
                return false;
            }

            var acl = new FileInfo(fileName).GetAccessControl();
            // Inherited and explicit rules are both read, with identities as security identifiers
            // so they compare directly with the user's SID and group SIDs.
            var accessRules = acl.GetAccessRules(true, true, typeof(SecurityIdentifier));
            IdentityReferenceCollection groups;
            string sidCurrentUser;
            using (var identity = WindowsIdentity.GetCurrent())
            {
                groups = identity.Groups;
                sidCurrentUser = identity.User.Value;
            }
            // Any Deny rule for the current user or one of their groups that covers CreateFiles,
            // which for a file is the same flag as WriteData, makes the file unwritable even if an
            // Allow rule also exists.
            if (accessRules.OfType<FileSystemAccessRule>().Any(
                r =>
                    (groups.Contains(r.IdentityReference) || (r.IdentityReference.Value == sidCurrentUser))
                    &&
                    r.AccessControlType == AccessControlType.Deny
                    &&
                    (r.FileSystemRights & FileSystemRights.CreateFiles)
                    ==
                     FileSystemRights.CreateFiles
                    )
                )
            {
                return false;
            }

            // Without a Deny rule, write access still needs an Allow rule covering CreateFiles for
            // the user or a group; with no such rule the result is false.
            return (
              (accessRules.OfType<FileSystemAccessRule>().Any(
                    r =>
                        (groups.Contains(r.IdentityReference) || (r.IdentityReference.Value == sidCurrentUser))
                        &&
                        r.AccessControlType == AccessControlType.Allow
                        &&
                        (r.FileSystemRights & FileSystemRights.CreateFiles)
                        ==
                         FileSystemRights.CreateFiles))
                );
        }
    }

    /// <summary>
    /// Compares two objects by the value of one property read through a PropertyDescriptor, in
    /// ascending or descending order.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>

    {
        private readonly IComparer comparer;
        private PropertyDescriptor propertyDescriptor;
        /// <summary>
        /// Multiplier of 1 for ascending and -1 for descending, applied to every comparison result.
        /// </summary>
        private int reverse;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {

            this.propertyDescriptor = property;
            Type comparerForPropertyType = typeof(Comparer<>).MakeGenericType(property.PropertyType);
            // Reflection fetches Comparer<P>.Default for the property's type P, so a string
            // property gets Comparer<string>.Default, used through the non-generic IComparer
            // interface.
            this.comparer = (IComparer)comparerForPropertyType.InvokeMember("Default", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public, null, null, null);
            this.SetListSortDirection(direction);

        }

        public int Compare(T x, T y)
        {
            // When both values' text parses as a double under the current culture, they are
            // compared as numbers, so "10" sorts after "9" although a string comparison would
            // place it first.
            bool xIsNumber = double.TryParse(Convert.ToString(propertyDescriptor.GetValue(x)), out double xparsedValue);
            bool yIsNumber = double.TryParse(Convert.ToString(propertyDescriptor.GetValue(y)), out double yparsedValue);
            if (xIsNumber && yIsNumber)
            {
                return reverse * xparsedValue.CompareTo(yparsedValue);
            }
            if (xIsNumber != yIsNumber)
            {
                return reverse * (xIsNumber ? -1 : 1);
            }
            // A number sorts before a text; if neither value parses, both fall back to the typed
            // default comparer built in the constructor.
            return reverse * comparer.Compare(this.propertyDescriptor.GetValue(x), this.propertyDescriptor.GetValue(y));
        }

        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {

            this.propertyDescriptor = descriptor;
        }

        private void SetListSortDirection(ListSortDirection direction)
        {
            this.reverse = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction)
        {
            // The comparer built in the constructor is not rebuilt here, so a new descriptor
            // should have the same property type as the first one.
            this.SetPropertyDescriptor(descriptor);
            this.SetListSortDirection(direction);

        }
    }
}
