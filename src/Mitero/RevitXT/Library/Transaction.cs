/*
 * Wraps Revit's Transaction and SubTransaction so callers can use one disposable object: Start
 * opens the transaction, StartSubTransaction nests a sub-transaction inside it, and Commit or
 * RollBack end each level. Every end call is guarded by HasStarted, so calling it before Start
 * does nothing. MySubTransaction gives the same interface for a sub-transaction alone.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using System;

namespace Mitero.RevitXT.Library
{
    // The Dispose() method calls Rollback when the transaction has been started 
    // and no corresponding Commit or RollBack call has been made by user code

    public class MyTransaction : IDisposable
    {
        /// <summary>
        /// Manual mode lets an external command open its own transactions, which is what this
        /// wrapper does.
        /// </summary>
        public const TransactionMode MyTransactionMode = TransactionMode.Manual;
        private Document _doc;
        private Transaction _trans;
        private SubTransaction _subTrans;

        public MyTransaction(Document doc)
        {
            _doc = doc;
            _trans = new Transaction(_doc);
        }

        public void Dispose()
        {
            // The sub-transaction is disposed before the enclosing transaction, because a
            // sub-transaction must be finished before the transaction that holds it ends.
            if (_subTrans != null)
            {
                _subTrans.Dispose();
            }
            if (_trans != null)
            {
                _trans.Dispose();
            }
        }

        public void Start(string transactionName)
        {
            _trans.Start(transactionName);
        }

        public bool HasStarted()
        {
            return _trans.HasStarted();
        }

        public void RollBack()
        {
            if (_trans != null && _trans.HasStarted())
            {
                _trans.RollBack();
            }
        }

        public void Commit()
        {
            if (_trans != null && _trans.HasStarted())
            {
                _trans.Commit();
            }
        }

        public void StartSubTransaction()
        {
            // Revit allows a sub-transaction only inside a started transaction, so Start must have
            // been called first; each call replaces any earlier sub-transaction object.
            if (_subTrans != null)
            {
                _subTrans.Dispose();
            }
            _subTrans = new SubTransaction(_doc);
            _subTrans.Start();
        }

        public void CommitSubTransaction()
        {
            if (_subTrans != null && _subTrans.HasStarted())
            {
                _subTrans.Commit();
            }
        }

        public void RollBackSubTransaction()
        {
            if (_subTrans != null && _subTrans.HasStarted())
            {
                _subTrans.RollBack();
            }
        }
    }

    /// <summary>
    /// Standalone sub-transaction for code already running inside a transaction opened elsewhere.
    /// </summary>
    public class MySubTransaction : IDisposable
    {
        private Document _doc;
        private SubTransaction _subTrans;

        public MySubTransaction(Document doc)
        {
            _doc = doc;
            _subTrans = new SubTransaction(_doc);
        }

        public void Dispose()
        {
            if (_subTrans != null)
            {
                _subTrans.Dispose();
            }
        }

        public void Start(string transactionName)
        {
            _subTrans.Start();
        }

        public bool HasStarted()
        {
            return _subTrans.HasStarted();
        }

        public void RollBack()
        {
            if (_subTrans != null && _subTrans.HasStarted())
            {
                _subTrans.RollBack();
            }
        }

        public void Commit()
        {
            if (_subTrans != null && _subTrans.HasStarted())
            {
                _subTrans.Commit();
            }
        }
    }
}
