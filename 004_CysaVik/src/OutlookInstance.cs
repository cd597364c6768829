/*
 * Holds the Outlook Application and NameSpace objects alongside two Redemption RDO sessions,
 * giving other code one place to reach both APIs. The constructor creates both sessions unless
 * withRDOSessions is false. The Outlook objects are assigned from outside through the setters, and
 * AssignNullToValues drops the references again.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using Exception = System.Exception;

namespace CysaVik
{
    public class OutlookInstance
    {
        private Application _outlookApplication;
        private NameSpace _outlookNamespace;
        private RDOSession _session;
        private RDOSession _sessionForThread;
        public OutlookInstance(bool withRDOSessions=true)
        {
            if (withRDOSessions)
            {
                // Each call produces a separate session object, so Session and SessionForThread
                // never share one instance.
                Session = RedemptionLoader.new_RDOSession();
                SessionForThread = RedemptionLoader.new_RDOSession();
            }
        }

        public Application OutlookApplication
        {
            get
            {
                return _outlookApplication;
            }
            set
            {
                _outlookApplication = value;
            }
        }

        public NameSpace OutlookNameSpace
        {
            get
            {
                return _outlookNamespace;
            }
            set
            {
                _outlookNamespace = value;
            }
        }

        public RDOSession Session
        {
            get
            {
                return _session;
            }
            set
            {
                _session = value;
            }
        }

        public RDOSession SessionForThread
        {
            get
            {
                return _sessionForThread;
            }
            set
            {
                _sessionForThread = value;
            }
        }

        /// <summary>
        /// Sets each session's MAPIOBJECT to null first, then nulls both session references and
        /// OutlookApplication; OutlookNameSpace is not touched. If a step throws, the exception is
        /// logged and the later assignments in the try block are skipped.
        /// </summary>
        public void AssignNullToValues()
        {
            try
            {
                if (Session != null)
                {
                    Session.MAPIOBJECT = null;
                }
                if (SessionForThread != null)
                {
                    SessionForThread.MAPIOBJECT = null;
                }
                Session = null;
                SessionForThread = null;
                OutlookApplication = null;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex,string.Empty));
            }
        }

    }
}
