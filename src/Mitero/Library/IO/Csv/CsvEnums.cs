/*
 * Options for a CSV reader: how to treat missing fields and what to do on a parse error.
 */
using System.Security.Cryptography;

namespace Mitero.Library.IO.Csv
{
    public enum MissingFieldAction
    {
        ParseError,
        ReplaceByEmpty,
        ReplaceByNull
    }

    public enum ParseErrorAction
    {
        RaiseEvent,
        AdvanceToNextLine,
        ThrowException
    }
}
