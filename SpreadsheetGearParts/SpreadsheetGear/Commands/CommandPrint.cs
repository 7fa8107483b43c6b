using System;
using System.Collections.Generic;

using SpreadsheetGear.Printing;

namespace SpreadsheetGear.Commands
{
    /// <summary>
    /// The base class for all commands that Print.
    /// </summary>
    public abstract class CommandPrint : Command
    {
    #region Constructors

        /// <summary>
        /// Creates a command for and executes <see cref="IWorksheet.PrintOut()"/>.
        /// </summary>
        public CommandPrint(ISheet sheet, PrintWhat printWhat, bool printPreview, bool showPrintDialog)
        {
            Init(sheet.Workbook);

            _sheet = sheet;
            _printWhat = printWhat;
            _printPreview = printPreview;
            _showPrintDialog = showPrintDialog;
        }

        /// <summary>
        /// Creates a command for and executes <see cref="IWorkbook.PrintOut(ICollection{IPrintable})"/>.
        /// </summary>
        public CommandPrint(ICollection<IPrintable> printables, bool printPreview, bool showPrintDialog)
        {
            foreach (IPrintable printable in printables)
            {
                if (printable is ISheet)
                {
                    _sheet = (ISheet)printable;
                    break;
                }
                else if (printable is IRange)
                {
                    _sheet = ((IRange)printable).Worksheet;
                    break;
                }
                else if (printable is Charts.IChart)
                {
                    _sheet = ((Charts.IChart)printable).Sheet;
                    break;
                }
                else throw new InvalidOperationException("Invalid printable object.");
            }

            Init(_sheet.Workbook);

            _printables = printables;
            _printPreview = printPreview;
            _showPrintDialog = showPrintDialog;
        }
    #endregion

    #region Public Methods and Properties

        /// <summary>
        /// <para>Returns <see cref="CommandUndoSupport.Ignore"/>.</para>
        /// <para>Overrides <see cref="Command.UndoSupport"/>.</para>
        /// </summary>
        public override CommandUndoSupport UndoSupport { get { return CommandUndoSupport.Ignore; } }
    #endregion

    #region Public properties
        /// <summary>
        /// Returns plain text.
        /// </summary>
        public override string DisplayText { get { return "Print"; } }
        
        /// <summary>
        /// Returns the value specified in the constructor.
        /// </summary>
        public bool IsPrintPreview { get { return _printPreview; } }
        
        /// <summary>
        /// Returns the value specified in the constructor.
        /// </summary>
        public bool IsShowPrintDialog { get { return _showPrintDialog; } }

        /// <summary>
        /// Returns the value specified in the constructor.
        /// </summary>
        public ICollection<IPrintable> Printables { get { return _printables; } }

        /// <summary>
        /// Returns the value specified in the constructor.
        /// </summary>
        public PrintWhat PrintWhat { get { return _printWhat; } }
        
        /// <summary>
        /// Returns the value specified in the constructor.
        /// </summary>
        public ISheet Sheet { get { return _sheet; } }
    #endregion

    #region Private Variables
        private ICollection<IPrintable> _printables;
        private ISheet _sheet;
        private PrintWhat _printWhat;
        private bool _printPreview = false;
        private bool _showPrintDialog = false;
    #endregion
    }
}
