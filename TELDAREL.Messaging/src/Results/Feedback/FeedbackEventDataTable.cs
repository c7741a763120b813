/*
 * Feedback data that carries a DataTable, its allowed responses and an optional description. All
 * three are stored as passed and exposed only through getters, and the identifier goes to the base
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TELDAREL.Messaging.Results.Feedback
{
    public class FeedbackEventDataTable : FeedbackEventData
    {
        private DataTable _dataTable;

        private List<FeedbackEventResponse> _validResponses;

        private String _tableDescription;

        public FeedbackEventDataTable(string feedbackIdentifier, List<FeedbackEventResponse> validResponses, DataTable dataTable, string tableDescription)
            : base(feedbackIdentifier)
        {
            _dataTable = dataTable;
            _validResponses = validResponses;
            _tableDescription = tableDescription;
        }

        /// <summary>
        /// Delegates to the four-argument constructor with string.Empty, so TableDescription is an
        /// empty string rather than null when this overload is used.
        /// </summary>
        public FeedbackEventDataTable(string feedbackIdentifier, List<FeedbackEventResponse> validResponses, DataTable dataTable)
            : this(feedbackIdentifier, validResponses, dataTable, string.Empty)
        {
        }

        public DataTable DataTable
        {
            get { return _dataTable; }
        }

        public List<FeedbackEventResponse> ValidResponses
        {
            get { return _validResponses; }
        }

        public String TableDescription
        {
            get { return _tableDescription; }
        }
    }
}
