/*
 * Wraps a reply around a payload of any type, with a message and two separate code strings. Data
 * is one payload shape and carries a file link.
 */
namespace PrisaTia.Entitys.VDS_MXYM_01
{
    public class ResponseEntity<T>
    {
        private string _msg;

        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// data defaults to null for reference types and to the zero value for value types.
        /// </summary>
        private T _data;

        public T data
        {
            get { return _data; }
            set { _data = value; }
        }

        private string _responseCode;

        public string responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        private string _code;

        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
    }

    public class Data
    {
        public string fileLink { get; set; }
    }
}
