/*
 * Pairs a response status with its data bytes; the status stays Communication_Error until
 * SetResponse is called.
 */
using System.Collections.Generic;

namespace SYRINEX.Commons
{
    public class ResponseDataStuct
    {
        public Response_Status status = Response_Status.Communication_Error;
        public List<byte> Datas = new List<byte>();

        public ResponseDataStuct(Response_Status Instatus, List<byte> inDatas)
        {
            SetResponse(Instatus, inDatas);
        }

        public ResponseDataStuct()
        {
        }

        public void SetResponse(Response_Status Instatus, List<byte> inDatas)
        {
            status = Instatus;
            // Clearing first replaces any old bytes; a null inDatas makes AddRange throw after
            // status has already changed and Datas is left empty.
            Datas.Clear();
            Datas.AddRange(inDatas);
        }
    }
}
