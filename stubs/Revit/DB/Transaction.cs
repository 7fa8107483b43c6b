/*
 * Stand-in for the Revit API transactions: they track their status, and a document may change
 * only while one is open; a roll-back does not undo the changes made.
 */
using System;

namespace Autodesk.Revit.DB
{
    public partial class Transaction : IDisposable
    {
        private readonly Document _doc;
        private TransactionStatus _status = TransactionStatus.Uninitialized;

        public Transaction(Document document) : this(document, "Transaction") { }
        public Transaction(Document document, string name) { _doc = document; Name = name; }

        public string Name { get; private set; }
        public void SetName(string name) { Name = name; }
        public TransactionStatus GetStatus() { return _status; }
        public bool HasStarted() { return _status == TransactionStatus.Started; }
        public bool HasEnded() { return _status == TransactionStatus.Committed || _status == TransactionStatus.RolledBack; }

        public TransactionStatus Start()
        {
            if (_doc.OpenTransaction != null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("A transaction is already open.");
            _doc.OpenTransaction = this;
            Started();
            return _status = TransactionStatus.Started;
        }
        public TransactionStatus Start(string name) { Name = name; return Start(); }

        public TransactionStatus Commit() { return End(TransactionStatus.Committed); }
        public TransactionStatus RollBack() { return End(TransactionStatus.RolledBack); }

        private TransactionStatus End(TransactionStatus status)
        {
            if (_status != TransactionStatus.Started) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            _doc.OpenTransaction = null;
            if (status == TransactionStatus.Committed) Committed();
            return _status = status;
        }

        public FailureHandlingOptions GetFailureHandlingOptions() { return new FailureHandlingOptions(); }
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started) RollBack();
            _disposed = true;
        }
    }

    public partial class SubTransaction : IDisposable
    {
        internal TransactionStatus _status = TransactionStatus.Uninitialized;
        /// <summary>
        /// The document is ignored here, so starting, committing or rolling back always succeeds.
        /// In Revit a sub-transaction can start only inside an open transaction.
        /// </summary>
        public SubTransaction(Document document) { }
        public TransactionStatus Start() { return _status = TransactionStatus.Started; }
        public TransactionStatus Commit() { return _status = TransactionStatus.Committed; }
        public TransactionStatus RollBack() { return _status = TransactionStatus.RolledBack; }
        public TransactionStatus GetStatus() { return _status; }
        public void Dispose() { }
    }

    public partial class TransactionGroup : IDisposable
    {
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        public TransactionGroup(Document document) { }
        public TransactionGroup(Document document, string name) { }
        public TransactionStatus Start() { return _status = TransactionStatus.Started; }
        public TransactionStatus Start(string name) { return Start(); }
        public TransactionStatus Commit() { return _status = TransactionStatus.Committed; }
        public TransactionStatus Assimilate() { return _status = TransactionStatus.Committed; }
        public TransactionStatus RollBack() { return _status = TransactionStatus.RolledBack; }
        public TransactionStatus GetStatus() { return _status; }
        public void Dispose() { }
    }

    public partial class FailureHandlingOptions
    {
        /// <summary>
        /// Both setters return the same object without storing the value or the preprocessor, so a
        /// preprocessor is never called. Revit keeps both.
        /// </summary>
        public FailureHandlingOptions SetClearAfterRollback(bool value) { return this; }
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { return this; }
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public enum FailureProcessingResult { Continue, ProceedWithRollBack, ProceedWithCommit, WaitForUserInput }

    public partial class FailuresAccessor
    {
        /// <summary>
        /// This stub always reports no failures, and DeleteWarning does nothing. Revit lists the
        /// current failure messages and removes the deleted warning.
        /// </summary>
        public System.Collections.Generic.IList<FailureMessageAccessor> GetFailureMessages() { return new System.Collections.Generic.List<FailureMessageAccessor>(); }
        public void DeleteWarning(FailureMessageAccessor message) { }
    }

    public partial class FailureMessageAccessor
    {
        /// <summary>
        /// Every message reads as a warning here, whatever it is. Revit gives each failure its own
        /// severity.
        /// </summary>
        public FailureSeverity GetSeverity() { return FailureSeverity.Warning; }
    }

    public enum FailureSeverity { None, Warning, Error, DocumentCorruption }
}
namespace Autodesk.Revit.Exceptions
{
    public partial class ApplicationException : System.Exception
    {
        public ApplicationException() { }
        public ApplicationException(string message) : base(message) { }
    }
    public partial class InvalidOperationException : ApplicationException
    {
        public InvalidOperationException() { }
        public InvalidOperationException(string message) : base(message) { }
    }
    public partial class ModificationOutsideTransactionException : InvalidOperationException
    {
        public ModificationOutsideTransactionException(string message) : base(message) { }
    }
    public partial class ArgumentException : ApplicationException
    {
        public ArgumentException() { }
        public ArgumentException(string message) : base(message) { }
    }
    public partial class ArgumentNullException : ArgumentException
    {
        public ArgumentNullException(string message) : base(message) { }
    }
    public partial class ArgumentOutOfRangeException : ArgumentException
    {
        public ArgumentOutOfRangeException(string message) : base(message) { }
    }
    public partial class OperationCanceledException : ApplicationException
    {
        public OperationCanceledException() { }
        public OperationCanceledException(string message) : base(message) { }
    }
}
namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentChangedEventArgs : System.EventArgs
    {
        private readonly System.Collections.Generic.ICollection<ElementId> _added;
        public DocumentChangedEventArgs(System.Collections.Generic.ICollection<ElementId> added) { _added = added; }
        public System.Collections.Generic.ICollection<ElementId> GetAddedElementIds() { return _added; }
    }
}
