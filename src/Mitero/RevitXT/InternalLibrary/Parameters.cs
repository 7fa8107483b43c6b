/*
 * Project parameters made and removed through a shared-parameter file of their own: the
 * definition is written to a temporary file, bound to the categories, and the user's file is put
 * back.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.InternalLibrary
{
    internal static class Parameters
    {
        public static void RawCreateProjectParameter(UIApplication uiapp, string name, ForgeTypeId type, bool visible, CategorySet categories, ForgeTypeId group, bool instance)
        {
            var app = uiapp.Application;
            var doc = uiapp.ActiveUIDocument.Document;
            var userFile = app.SharedParametersFilename;
            var tempFile = Path.GetTempFileName();
            try
            {
                app.SharedParametersFilename = tempFile;
                var definition = app.OpenSharedParameterFile().Groups.Create("Mitero").Definitions.Create(new ExternalDefinitionCreationOptions(name, type) { Visible = visible });
                Binding binding = instance ? (Binding)new InstanceBinding(categories) : new TypeBinding(categories);
                doc.ParameterBindings.Insert(definition, binding, group);
            }
            finally
            {
                app.SharedParametersFilename = userFile;
                File.Delete(tempFile);
            }
        }

        public static void RawDeleteProjectParameter(UIApplication uiapp, Definition definition)
        {
            uiapp.ActiveUIDocument.Document.ParameterBindings.Remove(definition);
        }
    }
}
