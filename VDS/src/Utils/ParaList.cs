/*
 * Holds pairs of a read-parameter result and its frame data in a small first-in, first-out list
 * shared between threads. AddParameter appends under a lock, and GetParameter removes the oldest
 * pair under the same lock, returning nulls when nothing is waiting.
 */
using System;
using System.Collections.Generic;

namespace VDS.Utils
{
    public class ParaList
    {
        List<ParameterPair> readParaList = new List<ParameterPair>();
        public void AddParameter(GALBERAReadParameterResult result, GALBERAGetFrameResult rawdata)
        {
            Console.WriteLine("add para");
            ParameterPair pair = new ParameterPair(result, rawdata);
            lock (this)
            {
                // Once 10 pairs are waiting, all of them are dropped before the new one is added,
                // so an 11th add leaves a count of 1.
                if (readParaList.Count >= 10)
                {
                    readParaList.Clear();
                }
                readParaList.Add(pair);
            }
        }
        public void GetParameter(out GALBERAReadParameterResult result, out GALBERAGetFrameResult rawdata)
        {
            Console.WriteLine("get para");
            ParameterPair pair = null;
            lock (this)
            {
                if (readParaList.Count > 0 && readParaList[0] != null)
                {
                    pair = readParaList[0];
                    readParaList.RemoveAt(0);
                }
            }
            // Both out values are null when the list was empty.
            if (pair != null)
            {
                result = pair._result;
                rawdata = pair._rawdata;
            }
            else
            {
                result = null;
                rawdata = null;
            }
        }
        private class ParameterPair
        {
            public GALBERAReadParameterResult _result;
            public GALBERAGetFrameResult _rawdata;
            public ParameterPair(GALBERAReadParameterResult result, GALBERAGetFrameResult rawdata)
            {
                this._result = result;
                this._rawdata = rawdata;
            }
        }
    }
}
