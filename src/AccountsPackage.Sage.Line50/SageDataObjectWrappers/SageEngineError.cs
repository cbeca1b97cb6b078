/*
 * Holds an engine error code and text and formats them for messages.
 */
using System;

namespace AccountsPackage.Sage.Line50.SageDataObjectWrappers
{
    public class SageEngineError
    {
        public SageEngineError(int code, string text)
        {
            Code = code;
            Text = text;
        }

        public int Code { get; }
        public string Text { get; }

        public override string ToString()
        {
            // Without text the code is dropped too; text "Bad" with code 3 gives "Bad.
            // SageErrorCode: [3]".
            if(string.IsNullOrEmpty(Text))
            {
                return String.Empty;
            }

            return $"{Text}. SageErrorCode: [{Code}]";
        }
    }
}
