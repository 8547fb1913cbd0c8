/*
 * Declares the duplex WCF contract a client uses to drive the antivirus service.
 * SessionMode.Required together with the IServiceCallback callback contract means the binding must
 * support sessions and duplex calls. Most operations are one-way: the client returns at once, gets
 * no reply or fault, and learns the results through callbacks.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace AvSrvEngine
{
    [ServiceContract(CallbackContract = typeof (IServiceCallback), SessionMode = SessionMode.Required)]
    public interface IAvServiceEng
    {
        [OperationContract(IsOneWay = false)]
        bool Subscribe(Guid guid);

        [OperationContract(IsOneWay = true)]
        void UnSubscribe();

        [OperationContract(IsOneWay = true)]
        void ScanFile(string file, TypeOfScan typeOfScan, RunType runType);

        [OperationContract(IsOneWay = true)]
        void Clean(string path);

        [OperationContract(IsOneWay = true)]
        void CleanFile(FileStatusDataSer data);

        [OperationContract(IsOneWay = true)]
        void ScanFolder(List<string> folders, TypeOfScan typeOfScan, RunType runType);

        [OperationContract(IsOneWay = true)]
        void AbortScan();

        [OperationContract(IsOneWay = true)]
        void SetApEnabled(bool enable);

        /// <summary>
        /// GetOptions, Subscribe and GetState are request-reply, so the caller blocks until the
        /// service answers.
        /// </summary>
        [OperationContract]
        string GetOptions();

        [OperationContract(IsOneWay = true)]
        void SetOptions(string path);

        [OperationContract(IsOneWay = true)]
        void RestoreFromQuarantine(string path, bool moveToAlwaysAllowed);

        [OperationContract(IsOneWay = true)]
        void DeleteFromQuarantine(string path);

        [OperationContract(IsOneWay = true)]
        void DeleteFromHistory(string path);

        [OperationContract(IsOneWay = true)]
        void UpdateAlwaysAllowed(string path);

        [OperationContract(IsOneWay = false)]
        SavapiHelper.SavapiState GetState();

        /// <summary>Reloads the engine after the window's update tool installed new definitions; returns their version.</summary>
        [OperationContract(IsOneWay = false)]
        string ReloadEngine();
    }
}
