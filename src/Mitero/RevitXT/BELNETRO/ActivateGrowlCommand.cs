/*
 * Sets up a session-wide Growl notification connection from inside Revit. Execute opens a
 * transaction. It creates the Growl connector, application and notification type stored on
 * Session, and registers the application with that single type, only when all three are still
 * null. It then commits. Any exception rolls the transaction back and returns its message with a
 * failed result. A later run after a successful setup leaves the existing registration untouched.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Mitero.Library;
using Growl.Connector;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO
{
     [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
     [Regeneration(RegenerationOption.Manual)]
     [Transaction(TransactionMode.Manual)]
     class ActivateGrowlCommand : IExternalCommand
     {
          #region Methods
          public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
          {
               var uidoc = commandData.Application;
               var doc = uidoc.ActiveUIDocument.Document;
               // The returned handle is not used by this command.
               ProcessFocus.GetCurrentProcessHandle();

               using (var scope = new MyTransaction(doc))
               {
                    scope.Start($"{Msg.ProductName}: Activate Growl");

                    try
                    {
                         // All three must be null; if only some are set, nothing is created and
                         // the command still commits and succeeds.
                         if (Session.Growl == null && Session.GrowlApplication == null && Session.NotificationType == null)
                         {
                              Session.Growl = new GrowlConnector();
                              // Messages sent through this connector are not encrypted.
                              Session.Growl.EncryptionAlgorithm = Growl.Connector.Cryptography.SymmetricAlgorithmType.PlainText;

                              Session.GrowlApplication = new Growl.Connector.Application(Msg.ProductName);
                              var notificationType = new NotificationType("SAMPLE_REVIT_NOTIFICATION", Msg.ProductName);
                              Session.NotificationType = notificationType;
                              // The registration names this one notification type, built from
                              // Msg.ProductName, for the application.
                              Session.Growl.Register(Session.GrowlApplication, new[] { notificationType });
                         }

                         scope.Commit();
                    }
                    catch (Exception e)
                    {
                         scope.RollBack();

                         message = e.Message;
                         return Result.Failed;
                    }
               }

               return Result.Succeeded;
          }

          private void Growl_NotificationCallback(Growl.Connector.Response response, Growl.Connector.CallbackData callbackData, object state)
          {
             
          }
          #endregion
     }
}
