/*
 * Declares the calls the service makes back to a client for pre-scan data, per-file status,
 * progress, state changes, clean, quarantine and history completion, loaded options and watchdog
 * resets. Every operation is one-way, so the service does not wait for the client to handle a
 * callback and gets no reply or fault from it.
 */
using System.ServiceModel;

namespace AvSrvEngine
{
    [ServiceContract]
    public interface IServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnSavapiPreScan(PreScanFileData fileStatus);

        [OperationContract(IsOneWay = true)]
        void OnSavapiReportFileStatusData(FileStatusDataSer fileStatus);

        [OperationContract(IsOneWay = true)]
        void OnSavapiApReportFileStatusData(FileStatusDataSer fileStatus);

        [OperationContract(IsOneWay = true)]
        void OnSavapiStateChanged(SavapiHelper.SavapiState state);

        [OperationContract(IsOneWay = true)]
        void OnSavapiReportProgress(string file, int percentCompleted);

        [OperationContract(IsOneWay = true)]
        void OnSavapiCleanCompleted(string file);

        [OperationContract(IsOneWay = true)]
        void OnSavapiCleanFileCompleted();

        [OperationContract(IsOneWay = true)]
        void OnOptionsLoaded();

        [OperationContract(IsOneWay = true)]
        void OnQuarantineCompleted();

        [OperationContract(IsOneWay = true)]
        void OnHistoryCompleted();

        [OperationContract(IsOneWay = true)]
        void OnWatchdogReset();
    }
}
