namespace VDS.Shortcut
{
    //used to close all previous communications during an executing transaction proess
    class CCommunicationState
    {
        /// <summary>
        /// Names are kept so ClearCommunication can end the session later without the caller
        /// passing them again. The flag is true only after a begin that returned code 0.
        /// </summary>
        private bool m_bCommunication;
        private string m_strFamilyName;
        private string m_strECUName;

        public CCommunicationState()
        {
            m_bCommunication = false;
            m_strFamilyName = null;
            m_strECUName = null;
        }
        //property
        public bool CommunicationState
        {
            get
            {
                return m_bCommunication;
            }
            set
            {
                m_bCommunication = value;
            }
        }
        //begin transaction
        public GALBERAResult SAICECUBeginTransaction(string family, string ecu)
        {
            // Only a zero result stores the names and sets the flag, so a failed begin leaves an
            // open session's names for ClearCommunication.
            GALBERAResult resultMW = Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(family, ecu);
            if ((resultMW != null) && (resultMW.galberaResult == 0))
            {
                m_strFamilyName = family;
                m_strECUName = ecu;
                m_bCommunication = true;
            }
            return resultMW;
        }

        //begin transaction
        public GALBERAResult SAICECUBeginTransaction(string family, string ecu, bool bThrowException, bool bEndTransaction)
        {
            GALBERAResult resultMW = SAICECUBeginTransaction(family, ecu);

            string resultMess;
            // On failure the session is ended first, if asked, so it is closed before the
            // exception leaves. With neither flag set the failed result is simply returned.
            if (!Utils.MiddleWareHelper.CheckResult(resultMW, ecu, family, out resultMess))
            {
                if (bEndTransaction)
                {
                    SAICECUEndTransaction(family, ecu);
                }
                if (bThrowException)
                {
                    throw new Ctrls.NegativeResponseException(resultMess);
                }
            }
            return resultMW;
        }

        //end transaction
        public GALBERAResult SAICECUEndTransaction(string family, string ecu)
        {
            GALBERAResult resultMW = Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family, ecu);
            // The flag is cleared whatever the end call returns, but only by the end of the
            // session it stands for: ending a unit whose begin failed leaves an open one set.
            if (family == m_strFamilyName && ecu == m_strECUName)
            {
                m_bCommunication = false;
            }
            return resultMW;
        }

        //release current communication
        public GALBERAResult ClearCommunication()
        {
            GALBERAResult resultMW = null;
            // Does nothing and returns null unless a begin succeeded, so a second call is
            // harmless.
            if (m_bCommunication)
            {
                if (m_strFamilyName != null && m_strECUName != null)
                {
                    resultMW = Utils.VDSCore.MiddleWare.SAICECUEndTransaction(m_strFamilyName, m_strECUName);
                }
                m_bCommunication = false;
            }
            return resultMW;
        }
    }
}
