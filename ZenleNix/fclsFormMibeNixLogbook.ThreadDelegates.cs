using System;

namespace ZenleNix
{
    /// <summary>
    /// Main thread class: Constructors.
    /// 1. Initialize the main thread, UI 
    /// Networkavailability available not used in v1.0
    /// </summary>
    public partial class fclsFormMibeNixLogbook
    {
        /// <summary>
        /// Static, so the value is shared by every form instance.
        /// </summary>
        public static string strNetworkDescription = "";
        public static string strNetworkName = "";

        /// <summary>
        /// THREAD 0: Delegate for when initial setup complete       
        /// </summary>
        /// <param name="bInitialSetupInformationACKResult"></param>
        /// <param name="bInitialSetupConfirmDataResult"></param>
        public delegate void InitialSetupInformationCompleteHandler(bool bInitialSetupInformationACKResult, bool bInitialSetupInformationConfirmDataResult);
        /// <summary>
        /// Same parameter list as InitialSetupInformationCompleteHandler, but a separate type. A
        /// method fits either type, yet an instance of one cannot be assigned to a variable of the
        /// other.
        /// </summary>
        public delegate void ISIHandler(bool bInitialSetupInformationACKValue, bool bInitialSetupInformationConfirmDataValue);


        /// <summary>
        /// THREAD 0: Delegate for connected COM port with device 
        /// </summary>
        /// <param name="strPortNameResult"></param>
        /// <param name="byteReceiveBufferResult"></param>
        /// <param name="bDeviceNotConnected"></param>
        /// <param name="strDisplayRegNr"></param>
        /// <param name="strDisplayOdoReading"></param>
        /// <param name="strDisplayDate"></param>
        /// <param name="strDisplayVehicleMakeType"></param>
        /// <param name="strDisplayVehicleValue"></param>
        /// <param name="strSWVersionNr"></param>
        /// <param name="strSerialNr"></param>
        /// <param name="dblTotalMemoryUsageResult"></param>
        /// <param name="dblTotalMemoryCapacity"></param>
        /// <param name="dblPacketSize"></param>
        /// <param name="dblTotalkiloBytes"></param>
        /// <param name="dblTotalMemoryPercentageUsed"></param>
        /// <param name="dblTotalMemoryUsageLeft"></param>
        /// <param name="dblTotalkiloBytesUsed"></param>
        /// <param name="dblTotalkiloBytesLeft"></param>
        /// <param name="intAmountOfLogsTakenResult"></param>
        /// <param name="bInitialSetupInfoResult"></param>
        public delegate void ConnectDeviceCOMPortCompleteHandler(string strPortNameResult, byte[] byteReceiveBufferResult, Boolean bDeviceNotConnected, string strDisplayRegNr, string strDisplayOdoReading, string strDisplayDate, string strDisplayVehicleMakeType, string strDisplayVehicleValue, string strSWVersionNr, string strSerialNr, double dblTotalMemoryUsageUsed, double dblTotalMemoryCapacity, double dblPacketSize, double dblTotalkiloBytes, double dblTotalMemoryPercentageUsed, double dblTotalMemoryUsageLeft, double dblTotalkiloBytesUsed, double dblTotalkiloBytesLeft, int intAmountOfLogsTakenResult, Boolean bInitialSetupInfoResult);
        /// <summary>
        /// Matches ConnectDeviceCOMPortCompleteHandler parameter for parameter. The same
        /// separate-type rule as ISIHandler applies.
        /// </summary>
        public delegate void CDCPortHandler(string strPortNameResult, byte[] byteReceiveBufferResult, Boolean bDeviceNotConnected, string strDisplayRegNr, string strDisplayOdoReading, string strDisplayDate, string strDisplayVehicleMakeType, string strDisplayVehicleValuestring, string strSWVersionNr, string strSerialNr, double dblTotalMemoryUsageUsed, double dblTotalMemoryCapacity, double dblPacketSize, double dblTotalkiloBytes, double dblTotalMemoryPercentageUsed, double dblTotalMemoryUsageLeft, double dblTotalkiloBytesUsed, double dblTotalkiloBytesLeft, int intAmountOfLogsTakenResult, Boolean bInitialSetupInfoResult);


        /// <summary>
        /// THREAD 0: Delegate for network availability 
        /// </summary>
        /// <param name="intProgressValue"></param>
        /// <param name="strNetworkAvailable"></param>
		public delegate void NetworkAvailabilityHandler(Int32 intProgressValue, string strNetworkAvailable);

 
        /// <summary>
        /// THREAD 0: Delegate for packet download / uploads 
        /// </summary>
        /// <param name="intCountPackets"></param>
        /// <param name="decPacketDownloadAmount"></param>
        public delegate void PacketDownloadCompleteHandler(Int32 intCountPackets, Decimal decPacketDownloadAmount);
        /// <summary>
        /// Same signature as PacketDownloadCompleteHandler; the two types are not interchangeable.
        /// </summary>
        public delegate void PDHandler(Int32 intCountPackets, Decimal decPacketDownloadAmount);
        
        
        /// <summary>
        /// THREAD 0: Delegate for format memory of device 
        /// </summary>
        /// <param name="bFormatResult"></param>
        public delegate void FormatDeviceCompleteHandler(Boolean bFormatResult);
        /// <summary>
        /// Same signature as FormatDeviceCompleteHandler; the two types are not interchangeable.
        /// </summary>
        public delegate void FDHandler(Boolean bFormatResult);    
        
        
        /// <summary>
        /// THREAD 0: Delegate for download userlogged data
        /// </summary>
        /// <param name="bNACKValue"></param>
        /// <param name="byteReceiveBufferValue"></param>
        /// <param name="strReceiveBufferConcatenatedStringValue"></param>
        public delegate void DownloadLoggedDataCompleteHandler(Boolean bNACKResult, byte[] byteReceiveBufferResult, string strReceiveBufferConcatenatedStringResult, string[] strCommandErrorCodeBuffer);
		/// <summary>
		/// Same signature as DownloadLoggedDataCompleteHandler; the two types are not
		/// interchangeable.
		/// </summary>
		public delegate void DLDHandler(Boolean bNACKValue, byte[] byteReceiveBufferValue, string strReceiveBufferConcatenatedStringValue, string[] strCommandErrorCodeBuffer);
        
        
        /// <summary>
        /// THREAD 0: Delegate to reverse look up address from logbook data
        /// </summary>
        /// <param name="strLogbookDataGridRowResult"></param>
        /// <param name="intMonitorRows"></param>
        public delegate void ReverseGeoAddressCompleteHandler(string strLogbookDataGridRowResult, Int32 intMonitorRows);
		/// <summary>
		/// Same signature as ReverseGeoAddressCompleteHandler; the two types are not
		/// interchangeable.
		/// </summary>
		public delegate void RGAHandler(string strLogbookDataGridRowResult, Int32 intMonitorRows);


        /// <summary>
        /// THREAD 0: Delegate to restart thread
        /// </summary>
         public delegate void RestartThreadHandler();

        /// <summary>
        /// THREAD 0: Delegate for bootload complete
        /// </summary>
         public  delegate void BootloadDeviceCompleteHandler();
		 /// <summary>
		 /// Same signature as BootloadDeviceCompleteHandler; the two types are not interchangeable.
		 /// </summary>
		 public delegate void BDHandler();

        /// <summary>
        /// THREAD 0: Delegate for update status feedback messages to device
        /// </summary>
        /// <param name="strFeedbackMessage"></param>
        /// <param name="intProgressValue"></param>
        /// <param name="strBusinessTravelDetails"></param>
        public delegate void UpdateDeviceStatusFeedbackHandler(string strFeedbackMessage, Int32 intProgressValue, string strBusinessTravelDetails);


        /// <summary>
        /// THREAD 0: Delegate for user selecting the FTP application update feature
        /// Update to the latest version located on the web server
        /// </summary>
        public delegate void FTP_PCApplicationUpdateCompleteHandler();
		/// <summary>
		/// Same signature as FTP_PCApplicationUpdateCompleteHandler; the two types are not
		/// interchangeable.
		/// </summary>
		public delegate void FTP_PCAUHandler();


        /// <summary>
        /// THREAD 0: Delegate for download progress monitor
        /// Updates from the web server 
        /// </summary>
        /// <param name="lFTPAppUpdateFileMonitorSize"></param>
        public delegate void MonitorFTPDownloadCompleteHandler(long lFTPAppUpdateFileMonitorSize);
		/// <summary>
		/// Same signature as MonitorFTPDownloadCompleteHandler; the two types are not
		/// interchangeable.
		/// </summary>
		public delegate void MFTPDHandler(long lFTPAppUpdateFileMonitorSize);

        
    } /// End of main thread class
    
    /// <summary>
    /// The thread choices that ChooseThreads takes.
    /// </summary>
    public enum ThreadProcessParameters : byte
    {
        ConnectDeviceCOMPort = 1,
        InitialSetupInformation = 2,
        DownloadLoggedData = 3,
        DownloadPCTimeAndUpdateButtonClick = 4,
        FormatDevice = 5,
        BootloadDevice = 6,
        MonitorFTPDownload = 7,
        FTP_PCApplicationUpdate = 8
    }
}
