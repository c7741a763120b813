/*
 * Extends Message with a response type, a repeat count, an input-hiding flag, a list of import
 * logs and a current import log. Every property is a plain read-write wrapper over its field, with
 * no validation.
 */
using System.Collections.Generic;

namespace Simulator
{
    public class InputMessage : Message
    {
        public enum EumResponseType
        {
            Normal,
            Log,
            Input,
            Repeat
        }
        /// <summary>
        /// New instances default to Input rather than Normal.
        /// </summary>
        EumResponseType _ResponseType = EumResponseType.Input;
        int _RepeatCount;
        bool _NotShowInput;

        /// <summary>
        /// Both start as fresh empty objects, so a new instance exposes non-null values.
        /// </summary>
        List<ImportLog> importLogs = new List<ImportLog>();
        ImportLog importLog = new ImportLog();

        public EumResponseType ResponseType
        {
            get { return _ResponseType; }
            set { _ResponseType = value; }
        }
        public int RepeatCount
        {
            get { return _RepeatCount; }
            set { _RepeatCount = value; }
        }

        public List<ImportLog> ImportLogs
        {
            get { return importLogs; }
            set { importLogs = value; }
        }

        public ImportLog ImportLog
        {
            get { return importLog; }
            set { importLog = value; }
        }

        public bool NotShowInput
        {
            get { return _NotShowInput; }
            set { _NotShowInput = value; }
        }
    }
}
