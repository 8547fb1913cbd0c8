/*
 * Wraps the current subscriber's callback channel for the service's notifiers: IsOpen tells
 * whether a callback can be sent now, and a lost subscriber is recorded in the error file that
 * the service deletes at start-up.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace AvSrvEngine
{
    public class CommunicationManager
    {
        public static readonly string ErrFilePath = Path.Combine(SavapiHelper.ProgramDataFolder, "avservice_err.txt");

        private IServiceCallback _subscriber;

        public CommunicationManager(IServiceCallback subscriber)
        {
            _subscriber = subscriber;
        }

        public IServiceCallback Subscriber { set { _subscriber = value; } }

        public ICommunicationObject CommunicationObject { get { return _subscriber as ICommunicationObject; } }

        public bool IsOpen
        {
            get { return _subscriber != null && CommunicationObject.State == CommunicationState.Opened; }
        }

        /// <summary>
        /// Records the lost subscriber, then gives a client ms milliseconds to subscribe again.
        /// </summary>
        public void ReportAndWait(int ms)
        {
            ReportFailure();
            if (ms > 0) Thread.Sleep(ms);
        }

        public void ReportFailure()
        {
            try
            {
                File.AppendAllText(ErrFilePath, String.Format("{0} SUBSCRIBER LOST: {1}{2}", DateTime.Now,
                    CommunicationObject == null ? "NULL" : CommunicationObject.State.ToString(), Environment.NewLine));
            }
            catch { }
        }
    }
}
