/*
 * Exception type for JSON parsing errors. The internal constructors build a fixed message from a
 * bad parser token or a bad character, the public ones take a custom message, and several
 * overloads also wrap an inner exception.
 */
using System;


namespace LitJson
{
    //
    // JSON 异常
    // 
    public class JsonException : ApplicationException
    {

        #region Constructors
        public JsonException() : base() { }

        internal JsonException(ParserToken token) :
            base(String.Format("Invalid token '{0}' in input string",
                               token)) { }

        internal JsonException(ParserToken token,
                               Exception inner_exception) :
            base(String.Format("Invalid token '{0}' in input string", token),
                 inner_exception) { }

        /// <summary>
        /// The int is printed as a character, so 123 shows as '{' in the message.
        /// </summary>
        internal JsonException(int c) :
            base(String.Format("Invalid character '{0}' in input string",
                               (char)c)) { }

        internal JsonException(int c, Exception inner_exception) :
            base(String.Format("Invalid character '{0}' in input string",
                               (char)c), inner_exception) { }


        public JsonException(string message) : base(message) { }

        public JsonException(string message,
                             Exception inner_exception) :
            base(message, inner_exception) { }
        #endregion

    }
}
