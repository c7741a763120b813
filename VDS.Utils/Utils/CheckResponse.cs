namespace VDS.Utils
{
    public static class CheckResponse
    {
        /// <summary>
        /// Checks a reply against its request: a positive reply starts with the request's service
        /// plus 0x40. When the call failed (galberaResult not 0) or the reply is empty, negative
        /// (7F) or not positive, errorCode is failCode and a galberaResult of 0 becomes the
        /// negative-response code; otherwise errorCode is 0.
        /// </summary>
        public static void CheckResponseCompletely(ref int galberaResult, out int errorCode, int failCode, string request, string response)
        {
            errorCode = 0;
            bool positive = false;
            if (!string.IsNullOrEmpty(request) && request.Length >= 2 && !string.IsNullOrEmpty(response) && response.Length >= 2)
            {
                int service;
                positive = int.TryParse(request.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, null, out service)
                    && response.Substring(0, 2).ToUpper() == (service + 0x40).ToString("X2");
            }
            if (galberaResult != 0 || !positive)
            {
                errorCode = failCode;
                if (galberaResult == 0)
                {
                    galberaResult = (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_negativeResponse;
                }
            }
        }
    }
}
