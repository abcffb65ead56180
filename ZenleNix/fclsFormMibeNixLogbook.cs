/*
 * Declares the state and start-up wiring of the main logbook window for a device reached over a
 * serial port. Seven command frames are built once per form as 135-byte arrays: a code in byte 0,
 * fixed marker bytes, a zero payload and a 16-bit CRC over bytes 1 to 131 computed by SetFrameCRC.
 * A 1031-byte receive buffer and coordinate arrays sized for a full device memory are allocated
 * along with the form. The constructor creates the controls and then subscribes each worker-thread
 * completion event to a lambda. Each lambda passes its arguments to a handler on the UI thread
 * through Invoke. Most other fields are plain public state that starts as null, 0 or false,
 * grouped for the device link, printing, updating and the window's controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;

namespace ZenleNix
{
   //===============================================================================
   // Begin Form1 class declaration code scope
   //===============================================================================
   public partial class fclsFormMibeNixLogbook : Form
   {
      //===============================================================================
      // Begin user variable declaration section 
      //===============================================================================
      public bool bPingResult;
      public bool bInitialSetupInfoResult;
      public bool bDeviceNotConnected;
      //---------------------------------------------------------------------------------
      public string[] strPortNames;
      /// <summary>
      /// Array fields without an initializer, such as strPortNames, stay null until assigned, so
      /// reading Length or an element before then throws NullReferenceException. The int fields
      /// start at 0 and the bools at false with each new form.
      /// </summary>
      public bool bComPortExists;
      public int intNrofPorts;
      public int intCountCOMPort;
      public int intPortNamesIndex;
      //---------------------------------------------------------------------------------
      public bool COMPortAccess;
      public string strPortName;
      public int intErrorCount;
      //---------------------------------------------------------------------------------
      public byte byteCRCPingValue1;
      public byte byteCRCPingValue2;
      //---------------------------------------------------------------------------------
      public byte byteCRCInitialSetupInfoValue1;
      public byte byteCRCInitialSetupInfoValue2;
      //---------------------------------------------------------------------------------
      public byte byteCRCSetupInfoValue1;
      public byte byteCRCSetupInfoValue2;
      //---------------------------------------------------------------------------------
      public byte byteCRCUnitInfoValue1;
      public byte byteCRCUnitInfoValue2;
      //---------------------------------------------------------------------------------
      public string strDisplayRegNr;
      public string strDisplayOdoReading;
      public string strDisplayDate;
      public string strDisplayVehicleMakeType;
      public string strDisplayVehicleValue;
      //---------------------------------------------------------------------------------
      public string strSWVersionNr;
      //---------------------------------------------------------------------------------
      public string strSerialNr;
      //---------------------------------------------------------------------------------
      public double dblTotalMemoryUsageUsed;
      public double dblTotalMemoryCapacity;
      public double dblPacketSize;
      public double dblTotalkiloBytes;
      public double dblTotalMemoryPercentageUsed;
      public double dblTotalMemoryUsageLeft;
      public double dblTotalkiloBytesUsed;
      public double dblTotalkiloBytesLeft;
      //---------------------------------------------------------------------------------
      public int intAmountOfLogsTakenResult;
      //---------------------------------------------------------------------------------
      public string strRegNr;
      public string strOdoReading;
      public string strDate;
      public string strVehicleMakeType;
      public string strVehicleValue;
      //---------------------------------------------------------------------------------
      public byte[] byteInitialSetupCmdResult;
      //---------------------------------------------------------------------------------
      public bool bClearInitialSetupInformationResult;
      public byte byteCRCClearInitialSetupInfoValue1;
      public byte byteCRCClearInitialSetupInfoValue2;
      //---------------------------------------------------------------------------------
      public byte[] byteSendInitialSetupCmd;
      //---------------------------------------------------------------------------------
      public bool bInitialSetupInformationACK;
      public bool bInitialSetupInformationConfirmData;
      public string strComPortName;
      public bool bNACK;
      //---------------------------------------------------------------------------------
      public string strReceiveBufferReqDataString;
      public string strReceiveBufferACKString;
      public string strReceiveBufferConcatenatedString;
      //---------------------------------------------------------------------------------
      public byte byteCRCReqDataValue1;
      public byte byteCRCReqDataValue2;
      //---------------------------------------------------------------------------------
      public int intCountPackets;
      /// <summary>
      /// A decimal keeps base-10 fractions exact: adding 0.1 ten times gives exactly 1.0, where a
      /// double gives 0.9999999999999999.
      /// </summary>
      public decimal decPacketDownloadAmount;
      public int intByteCount;
      //---------------------------------------------------------------------------------
      public double dblGTotalTotalkms;
      public double dblGTotalPrivatekms;
      public double dblGTotalBusinesskms;
      public double dblGTotalFuelOilCost;
      public double dblGTotalRepairsMaintenanceCost;
      //---------------------------------------------------------------------------------
      public double dblTotalkmsResult;
      public double dblPrivatekms;
      public double dblBusinesskms;
      //---------------------------------------------------------------------------------
      public string strdblStringBusinesskms;
      public bool bPrivatekmsFormatResult;
      public bool bBusinesskmsFormatResult;
      //---------------------------------------------------------------------------------
      public string strdblStringPrivatekms;
      //---------------------------------------------------------------------------------
      public int intCoordinateCounter;
      //---------------------------------------------------------------------------------
      public bool bFormatResult;
      //---------------------------------------------------------------------------------
      private string[] strTotalRawCoordinates;
      public string[] strTotalReverseGeoCoordinates;
      public string[] strTotalGoogleMapsCoordinates;
      //---------------------------------------------------------------------------------
      public string[] strarrayTempStartEndCoordinates;
      //---------------------------------------------------------------------------------
      public string[] strarrayTempLookupTableStartEndCoordinates;
      //---------------------------------------------------------------------------------
      public int intCommandErrorCodeIndex;
      public bool bNetworkConnection;
      public bool bNetworkEventConnectionAvailable;
      //---------------------------------------------------------------------------------
      // One serial read: a 1031-byte logged data packet is the longest reply.
      public byte[] byteReceiveBuffer = new byte[1031];
      // Where the next read goes on in byteReceiveBuffer; every command sent starts it at 0 again.
      public int intReadBufferCounter;
      //---------------------------------------------------------------------------------
      // 135-byte command frames laid out as shared/PROTOCOL.md gives them.
      public byte[] byteSendPingCmd = CommandFrame(1);
      /// <summary>
      /// Built with new byte[135] rather than CommandFrame, so it starts as 135 zero bytes: no
      /// command code, no markers at bytes 1, 3 and 134, and no CRC until they are written.
      /// </summary>
      public byte[] byteInitialSetupInformationCmd = new byte[135];
      public byte[] byteSendClearInitialSetupInformationCmd = CommandFrame(6);
      /// <summary>
      /// Byte 0 holds the command code and lies outside the CRC, which starts at byte 1. So all
      /// seven frames from CommandFrame carry identical bytes 1 to 134, CRC included, and differ
      /// only in their code: 1, 6, 8, 10, 11, 12 or 13.
      /// </summary>
      public byte[] byteSendACKCmd = CommandFrame(8);
      public byte[] byteSendLEDDayTimeBrightnessCmd = CommandFrame(10);
      public byte[] byteSendLEDNightTimeBrightnessCmd = CommandFrame(11);
      public byte[] byteSendDayTimeEEPROMCmd = CommandFrame(12);
      public byte[] byteSendNightTimeEEPROMCmd = CommandFrame(13);
      //---------------------------------------------------------------------------------
      public byte[] byteCRCBufferPing = new byte[131];
      public byte[] byteCRCBufferSetupInfo = new byte[131];
      public byte[] byteCRCBufferUnitInfo = new byte[131];
      public byte[] byteCRCBufferInitialSetupInfo = new byte[131];
      public byte[] byteCRCBufferDaytimeLED = new byte[131];
      public byte[] byteCRCBufferNighttimeLED = new byte[131];
      /// <summary>
      /// The 3-byte header buffer and the eight 128-byte buffers below add up to 3 + 8 × 128 = 1027
      /// bytes.
      /// </summary>
      public byte[] byteCRCBufferReqDataHeader = new byte[3];
      public byte[] byteCRCBufferReqDataOne = new byte[128];
      public byte[] byteCRCBufferReqDataTwo = new byte[128];
      public byte[] byteCRCBufferReqDataThree = new byte[128];
      public byte[] byteCRCBufferReqDataFour = new byte[128];
      public byte[] byteCRCBufferReqDataFive = new byte[128];
      public byte[] byteCRCBufferReqDataSix = new byte[128];
      public byte[] byteCRCBufferReqDataSeven = new byte[128];
      public byte[] byteCRCBufferReqDataEight = new byte[128];
      //---------------------------------------------------------------------------------
      // The ping's unit information, bytes 274 to 290: firmware version (3), serial number (10)
      // and memory used (4).
      public byte[] byteUnitInformation = new byte[17];
      // One coordinate's 21 characters with spaces, periods, minute marks and semicolons taken out.
      public byte[] POS_array = new byte[21];
      //---------------------------------------------------------------------------------
      public string[] strDevicePathDirectories = new string[11];
      public string[] strTotaliniPaths;
      public string[] strDeviceFirmwareVersions = new string[80];
      public string[] strDeviceSARSParameters = new string[80];
      public string striniFilePath;
      //---------------------------------------------------------------------------------
      // Two coordinates a record for a full 524288-byte device memory of 60-byte records.
      public string[] strStartEndCoordinateBuffer = new string[2 * (524288 / 60 + 1)];
      public string[] strarrayReverseGeoCoordinates = new string[2 * (524288 / 60 + 1)];
      public string[] strarrayStartEndCoordinatesCorrectFormat = new string[2 * (524288 / 60 + 1)];
      public string[] strarrayStartEndCoordinateReverseGeoFormat = new string[2 * (524288 / 60 + 1)];
      public string[] strarrayStartEndCoordinateGoogleAddressFormat = new string[2 * (524288 / 60 + 1)];
      //---------------------------------------------------------------------------------
      public System.Collections.ArrayList arrColumnLefts = new System.Collections.ArrayList();
      public System.Collections.ArrayList arrColumnWidths = new System.Collections.ArrayList();
      // DeviceConfiguration.ini: [0] the reverse geocoding service, [1] the update FTP server.
      public string[] strDeviceConfigurationSettings;
      public string strPrintHeader;
      public string strDeviceErrorMessage;
      //===============================================================================
      // End user variable declaration section 
      //===============================================================================

      //===============================================================================
      // Construction
      //===============================================================================
      public fclsFormMibeNixLogbook()
      {
         // InitializeComponent assigns every control field declared below, so it has to run before
         // anything here that touches a control.
         InitializeComponent();
         // Assigning the method group builds a delegate bound to this form instance, so whatever
         // calls AvailabilityTest runs this form's IsNetworkConnectionAvailable. Plain assignment
         // replaces any test set earlier.
         NetworkStatus.AvailabilityTest = IsNetworkConnectionAvailable;
         // Comes after InitializeComponent, so any control it writes to already exists.
         GetAndDisplayRights();

         // Each worker thread raises its completion event; the handlers run on the UI thread.
         ConnectDeviceCOMPortComplete += (strPortNameResult, byteReceiveBufferResult, bDeviceNotConnectedResult, strDisplayRegNrResult,
            strDisplayOdoReadingResult, strDisplayDateResult, strDisplayVehicleMakeTypeResult, strDisplayVehicleValueResult, strSWVersionNrResult,
            strSerialNrResult, dblTotalMemoryUsageUsedResult, dblTotalMemoryCapacityResult, dblPacketSizeResult, dblTotalkiloBytesResult,
            dblTotalMemoryPercentageUsedResult, dblTotalMemoryUsageLeftResult, dblTotalkiloBytesUsedResult, dblTotalkiloBytesLeftResult,
            intAmountOfLogsTakenValue, bInitialSetupInfoValue) =>
            Invoke(new CDCPortHandler(CDCOMPortHandler), strPortNameResult, byteReceiveBufferResult, bDeviceNotConnectedResult, strDisplayRegNrResult,
               strDisplayOdoReadingResult, strDisplayDateResult, strDisplayVehicleMakeTypeResult, strDisplayVehicleValueResult, strSWVersionNrResult,
               strSerialNrResult, dblTotalMemoryUsageUsedResult, dblTotalMemoryCapacityResult, dblPacketSizeResult, dblTotalkiloBytesResult,
               dblTotalMemoryPercentageUsedResult, dblTotalMemoryUsageLeftResult, dblTotalkiloBytesUsedResult, dblTotalkiloBytesLeftResult,
               intAmountOfLogsTakenValue, bInitialSetupInfoValue);
         // Control.Invoke is synchronous: the raising worker thread waits until the handler has
         // finished on the UI thread. It also needs the form's window handle, and throws if the
         // handle is not yet created or has already been destroyed.
         InitialSetupInformationComplete += (bACKResult, bConfirmDataResult) =>
            Invoke(new ISIHandler(ISInformationHandler), bACKResult, bConfirmDataResult);
         // The arguments after the delegate go into Invoke's params object array, so value types
         // such as the bool flags are boxed. They must match the handler delegate's parameter list
         // in number and type, or the call fails at run time rather than at compile time.
         DownloadLoggedDataComplete += (bNACKResult, byteReceiveBufferResult, strReceiveBufferConcatenatedStringResult, strCommandErrorCodeBuffer) =>
            Invoke(new DLDHandler(DLDataHandler), bNACKResult, byteReceiveBufferResult, strReceiveBufferConcatenatedStringResult, strCommandErrorCodeBuffer);
         // Because Invoke blocks, the raising thread waits for each progress update to be handled
         // before going on.
         PacketDownloadComplete += (intCountPacketsResult, decPacketDownloadAmountResult) =>
            Invoke(new PDHandler(PDownloadHandler), intCountPacketsResult, decPacketDownloadAmountResult);
         FormatDeviceComplete += (bFormatResultValue) => Invoke(new FDHandler(FDeviceHandler), bFormatResultValue);
         ReverseGeoAddressComplete += (strLogbookDataGridRowResult, intMonitorRows) =>
            Invoke(new RGAHandler(RGAddressHandler), strLogbookDataGridRowResult, intMonitorRows);
         // With no arguments, Invoke receives only the delegate, so the handler learns nothing
         // from the event beyond the fact that it was raised.
         BootloadDeviceComplete += () => Invoke(new BDHandler(BDeviceHandler));
         FTP_PCApplicationUpdateComplete += () => Invoke(new FTP_PCAUHandler(FTP_PCAUpdateHandler));
         MonitorFTPDownloadComplete += (lFTPAppUpdateFileMonitorSizeResult) =>
            Invoke(new MFTPDHandler(MFTPDownloadHandler), lFTPAppUpdateFileMonitorSizeResult);
      }

      /// <summary>
      /// A command frame as shared/PROTOCOL.md lays it out: code, 1, 0, 2, payload, the CRC over
      /// bytes 1 to 131 at 132 and 133, and 3 at 134.
      /// </summary>
      private static byte[] CommandFrame(byte byteCommand)
      {
         // A new array is all zeros, so byte 2 and the 128 payload bytes 4 to 131 stay 0; only
         // bytes 0, 1, 3 and 134 are set before the CRC.
         byte[] byteFrame = new byte[135];
         byteFrame[0] = byteCommand;
         byteFrame[1] = 1;
         byteFrame[3] = 2;
         byteFrame[134] = 3;
         // Worked trace of the header: byte 1 (value 1) leaves the register at 0x0001, and byte 2
         // (0) shifts it to 0x0100. Byte 3 (2) ends at 0x1023, because on its last bit the top bit
         // falls out and 0x1021 is folded in. The 128 zero payload bytes then keep shifting and
         // folding that value.
         SetFrameCRC(byteFrame, 131);
         return byteFrame;
      }

      /// <summary>
      /// Stores the CRC over bytes 1 to intCount, high byte first, in the two bytes after them:
      /// polynomial 0x1021 from a register of 0, each byte's most significant bit first.
      /// </summary>
      private static void SetFrameCRC(byte[] byteFrame, int intCount)
      {
         // The register starts at 0 and takes one data bit per step into its low end, so each byte
         // needs eight steps, with bit 7 going in first.
         ushort crc = 0;
         // The loop starts at index 1, so byte 0, where CommandFrame puts the command code, never
         // enters the CRC.
         for (int intIndex = 1; intIndex <= intCount; intIndex++)
         {
            for (int intBit = 7; intBit >= 0; intBit--)
            {
               // The top bit is read before the shift because the ushort cast on the next line
               // drops the bit 15 that the shift pushes out.
               bool bTopBit = (crc & 0x8000) != 0;
               // The int result of the shift and OR can reach 17 bits; the cast keeps only the low
               // 16.
               crc = (ushort)((crc << 1) | ((byteFrame[intIndex] >> intBit) & 1));
               // The polynomial is folded in only on steps where a 1 left the top, after the new
               // data bit has already entered at the bottom.
               if (bTopBit) crc ^= 0x1021;
            }
         }
         // For intCount 131 these are bytes 132 and 133, so the array must be at least intCount +
         // 3 long.
         byteFrame[intCount + 1] = (byte)(crc >> 8);
         byteFrame[intCount + 2] = (byte)crc;
      }

      //===============================================================================
      // Interprocess communication declaration section
      //===============================================================================
      public uint Returnvalue;
      //---------------------------------------------------------------------------------
      // Configures the supplied Button as an Elevated Button
      //---------------------------------------------------------------------------------
      [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SendMessage")]
      private static extern uint SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);
      /// <summary>
      /// 0x160C is the Win32 button message BCM_SETSHIELD. Sent through SendMessage to a button's
      /// handle with a nonzero lParam, it shows the elevation shield on that button; a zero lParam
      /// removes it.
      /// </summary>
      private const uint BCM_SETSHIELD = 0x0000160C;
      //---------------------------------------------------------------------------------

      //===============================================================================
      // Calculate Distance User variable declaration section
      //===============================================================================
      public float Lat_new;
      /// <summary>
      /// A float keeps about seven significant digits, so a coordinate such as 123.456789 keeps
      /// only about four decimal places once stored in these fields.
      /// </summary>
      public float Lat_old;
      public float Long_new;
      public float Long_old;
      //===============================================================================
      // Calculate Distance User variable declaration section
      //===============================================================================

      //===============================================================================
      // Print User variable declaration section
      //===============================================================================
      private StringFormat strFormat;
      public int iCellHeight;  //Used to get/set the datagridview cell height
      public int iTotalWidth;
      public int iRow;  //Used as counter
      public bool bFirstPage;  //Used to check whether we are printing first page
      public bool bNewPage;  // Used to check whether we are printing a new page
      public int iHeaderHeight; //Used for the header height
      public int intReverseGeoCoordinateCount;
      //===============================================================================
      // Print User variable declaration section
      //===============================================================================

      public int intCountRows;

      //===============================================================================
      // Delegate Declaration Section
      //===============================================================================
      /// <summary>
      /// Each completion event goes with one of the worker threads below. A handler runs on
      /// whichever thread raises the event, so any handler that touches controls must marshal to
      /// the UI thread with Invoke or BeginInvoke.
      /// </summary>
      public event ConnectDeviceCOMPortCompleteHandler ConnectDeviceCOMPortComplete;
      //---------------------------------------------------------------------------------
      public event FTP_PCApplicationUpdateCompleteHandler FTP_PCApplicationUpdateComplete;
      //---------------------------------------------------------------------------------
      public event InitialSetupInformationCompleteHandler InitialSetupInformationComplete;
      //---------------------------------------------------------------------------------
      public event DownloadLoggedDataCompleteHandler DownloadLoggedDataComplete;
      //---------------------------------------------------------------------------------
      public event FormatDeviceCompleteHandler FormatDeviceComplete;
      //---------------------------------------------------------------------------------
      public event PacketDownloadCompleteHandler PacketDownloadComplete;
      //---------------------------------------------------------------------------------
      public event ReverseGeoAddressCompleteHandler ReverseGeoAddressComplete;
      //---------------------------------------------------------------------------------
      public event BootloadDeviceCompleteHandler BootloadDeviceComplete;
      //---------------------------------------------------------------------------------
      public event MonitorFTPDownloadCompleteHandler MonitorFTPDownloadComplete;
      //===============================================================================
      // Delegate Declaration Section
      //===============================================================================

      //===============================================================================
      // Threading: Thread Object Declaration Section
      //===============================================================================
      public System.Threading.Thread FTP_PCApplicationUpdateThread;
      /// <summary>
      /// A Thread object runs only once: calling Start again on one that has already started throws
      /// ThreadStateException. So each run needs a new Thread assigned to these fields, which are
      /// null until then.
      /// </summary>
      public System.Threading.Thread ConnectDeviceCOMPortThread;
      public System.Threading.Thread InitialSetupInformationThread;
      public System.Threading.Thread DownloadLoggedDataThread;
      public System.Threading.Thread FormatDeviceThread;
      public System.Threading.Thread ReverseGeoAddressThread;
      public System.Threading.Thread BootloadDeviceThread;
      public System.Threading.Thread MonitorFTPDownloadThread;
      //===============================================================================
      // Threading: Thread Object Declaration Section
      //===============================================================================
      //===============================================================================
      // User Access: Variable Declaration Section
      //===============================================================================
      public bool hasAdministrativeRight; // this will check if the user has administrator rights.      

      //-------------------------------------------------------------------------------
      // LED TrackBar Variables
      //-------------------------------------------------------------------------------
      public byte byteCRCLEDDayTimeBrightnessValue1;
      public byte byteCRCLEDDayTimeBrightnessValue2;
      //---------------------------------------------------------------------------------
      public byte byteCRCLEDNightTimeBrightnessValue1;
      public byte byteCRCLEDNightTimeBrightnessValue2;
      //---------------------------------------------------------------------------------
      public string strBootloadVersionDevice;
      public string strLatestBootloadVersion;
      public string strBootloadHexFilePath;

      //===============================================================================
      // File Information Header Arrays
      //===============================================================================
      public string[] strarrayNoDataType =
      {
            "NO","Total Kms","Private Kms","Business Kms","Total FO","Total RM",
            "DateInfoHeader","OpeningKmsInfoHeader","ClosingkmsInfoHeader",
            "TotalKmsInfoHeader","PrivateKmsInfoHeader","BusinessKmsInfoHeader",
            "BusinessTravelDetailsInfoHeader","ActualFuelCostInfoHeader",
            "ActualRepairsMaintenanceInfoHeader"
      };
      //---------------------------------------------------------------------------------
      public string[] strarrayDownloadDataType =
      {
            "DEFAULT","Total Kms","Private Kms","Business Kms","Total FO","Total RM",
            "DateInfoHeader","OpeningKmsInfoHeader","ClosingkmsInfoHeader",
            "TotalKmsInfoHeader","PrivateKmsInfoHeader","BusinessKmsInfoHeader",
            "BusinessTravelDetailsInfoHeader","ActualFuelCostInfoHeader",
            "ActualRepairsMaintenanceInfoHeader"
      };
      //---------------------------------------------------------------------------------
      public string[] strarrayRestoredDataType =
      {
            "DEFAULT","Total Kms","Private Kms","Business Kms","Total FO","Total RM",
            "DateInfoHeader","OpeningKmsInfoHeader","ClosingkmsInfoHeader",
            "TotalKmsInfoHeader","PrivateKmsInfoHeader","BusinessKmsInfoHeader",
            "BusinessTravelDetailsInfoHeader","ActualFuelCostInfoHeader",
            "ActualRepairsMaintenanceInfoHeader"
      };
      //---------------------------------------------------------------------------------
      public string[] strarrayProfileDataType =
      {"DEFAULT","MPrivate","MBusiness","Mixed"};
      /// <summary>
      /// The download and restored header arrays above are identical, and the no-data array differs
      /// from them only in element 0, "NO" instead of "DEFAULT". The lists from here on are
      /// shorter; this one holds three automated entries.
      /// </summary>
      public string[] strarrayAutomatedDataType =
      {"AUTO-ECU","AUTO-RPM","AUTO-STEP"};
      /// <summary>
      /// Public string arrays are per-instance and mutable, so changing an element from anywhere
      /// changes it for every later reader on this form.
      /// </summary>
      public string[] strarrayManualDataType = { "MANUAL" };
      //---------------------------------------------------------------------------------
      public string[] strarrayClearFuelOilDataType = { "CLEARFO", "DEFAULT" };
      /// <summary>
      /// Each clear or restore pair holds its marker at index 0 and "DEFAULT" at index 1.
      /// </summary>
      public string[] strarrayRestoreFuelOilDataType = { "RESTOREFO", "DEFAULT" };
      //---------------------------------------------------------------------------------
      public string[] strarrayClearRepairsMaintenanceDataType = { "CLEARRM", "DEFAULT" };
      public string[] strarrayRestoreRepairsMaintenanceDataType = { "RESTORERM", "DEFAULT" };
      //===============================================================================
      // File Information Header Arrays
      //===============================================================================
      public bool bisAvailable;
      //===============================================================================
      // Updating/Upgrading: Variable Declaration Section
      //===============================================================================
      public int intProgressValue;
      public string strNetworkAvailable;
      public string strNetworkUnavailable;
      public string strCurrentPCAppVersionResult;
      public string strLatestFTP_PCAppVersionResult;
      public string strLatestFTP_msiFilename;
      /// <summary>
      /// Held as long, so file sizes above int.MaxValue, 2147483647 bytes, still fit.
      /// </summary>
      public long lFTPAppUpdateFileSize;
      public long lFTPAppUpdateFileMonitorSize;
      public string strGetTempMSI_FileDirectory;

      //===============================================================================
      // Upgrading, ie Installing, PC App: Variable Declaration Section
      //===============================================================================

      // Note: PCApplicationUpdateComplete Delegate is declared in the Delegate Declaration Section
      //       together with other delegates

      //===============================================================================

      //===============================================================================
      // Form Controls Declaration Section
      //===============================================================================
      private IContainer components;
      /// <summary>
      /// InitializeComponent assigns these control fields; each one is null until it has run.
      /// </summary>
      private ToolTip toolTip1;
      private MenuStrip menuStripMainMenu;
      private ToolStrip toolStripStatusToolBar;
      /// <summary>
      /// A serial port can be held by only one handle at a time, so Open throws
      /// UnauthorizedAccessException when another process already has it. DataReceived is raised on
      /// a secondary thread, not on the UI thread.
      /// </summary>
      private SerialPort serialPortMibeNix;
      private PrintDialog printDialog1;
      private PrintDocument printDocument1;
      private OpenFileDialog openFileDialog1;
      private SaveFileDialog saveFileDialog1;
      private PrintPreviewDialog printPreviewDialog1;
      /// <summary>
      /// A BackgroundWorker started from the UI thread raises ProgressChanged and
      /// RunWorkerCompleted on that thread. The plain Thread fields above have no such help and
      /// depend on the Invoke calls in the constructor.
      /// </summary>
      private BackgroundWorker bwDeviceStatus;
      private ToolStripMenuItem fileToolStripMenuItem;
      private ToolStripMenuItem selectProfileToolStripMenuItem;
      private ToolStripMenuItem differentRegistrationToolStripMenuItem;
      private ToolStripMenuItem formatToolStripMenuItem;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripMenuItem printPreviewToolStripMenuItem;
      private ToolStripMenuItem printToolStripMenuItem;
      private ToolStripSeparator toolStripSeparator2;
      private ToolStripMenuItem backupDataToolStripMenuItem;
      private ToolStripMenuItem restoreDataToolStripMenuItem;
      private ToolStripSeparator toolStripSeparator3;
      private ToolStripMenuItem exitToolStripMenuItem;
      private ToolStripMenuItem helpToolStripMenuItem;
      private ToolStripMenuItem aboutToolStripMenuItem;
      private ToolStripSeparator toolStripSeparator4;
      private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
      private ToolStripSeparator toolStripSeparator5;
      private ToolStripMenuItem userManualToolStripMenuItem;
      private GroupBox gbLogoSlogan;
      private PictureBox pictureBox1;
      private Label lblSlogan;
      private ToolStripLabel toolStripLabelDeviceStatus;
      private ToolStripSeparator toolStripSeparator6;
      private ToolStripProgressBar toolStripProgressBarStatus;
      private ToolStripSeparator toolStripSeparator7;
      private ToolStripLabel toolStripLabelDeviceStatusDescription;
      private TabControl tabControl1;
      private TabPage tabPage1;
      private TabPage tabPage2;
      private GroupBox gbMibeNixLogbook;
      private DataGridView LogbookDataGridView;
      private GroupBox gbEnterInitialSetupInfo;
      /// <summary>
      /// Public, unlike most controls here, so code outside the form can read or set the initial
      /// setup text boxes directly.
      /// </summary>
      public TextBox txtbInitialSetupMakeType;
      public TextBox txtbInitialSetupDate;
      public TextBox txtbInitialSetupOdoReading;
      public TextBox txtbInitialSetupValue;
      public TextBox txtbInitialSetupRegNr;
      private Label lblInitialSetupDate;
      private Label lblInitialSetupMakeType;
      private Label lblInitialSetupOdoReading;
      private Label lblInitialSetupRegNr;
      private Button btnInitialSetupSave;
      private Button btnInitialSetupCancel;
      private Label lblInitialSetupValue;
      /// <summary>
      /// This Timer is System.Windows.Forms.Timer, the only Timer the usings bring in, so its Tick
      /// runs on the UI thread and can touch controls without Invoke.
      /// </summary>
      private Timer timerRestartSearchThread;
      private ToolStripSeparator toolStripSeparator8;
      private ToolStripMenuItem clearInitialSetupInfoMenuItem;
      private ToolStrip toolStrip1;
      private ToolStripLabel toolStripLabelInitialSetupInformation;
      private ToolStripComboBox toolStripComboBoxInitialSetupInformation;
      private ToolStripSeparator toolStripSeparator9;
      private ToolStripLabel toolStripLabel1;
      private ToolStripComboBox toolStripComboBoxDeviceInformation;
      private TabPage tabPageStartEndCoordinatesGoogleMaps;
      private GroupBox gbGoogleMapsEndLocation;
      /// <summary>
      /// WebBrowser needs a single-threaded apartment thread, so these controls must be created and
      /// used on the UI thread.
      /// </summary>
      private WebBrowser webBrowserGoogleMapsEndLocation;
      private GroupBox gbGoogleMapsStartLocation;
      private WebBrowser webBrowserGoogleMapsStartLocation;
      private GroupBox gbDeviceMemory;
      private Label lblMemoryPercentage;
      private ProgressBar progressBarMemoryUsage;
      private DataGridView CoordinateAssignerDataGridView;
      private GroupBox gbManualUpdate;
      private GroupBox gbControlOptions;
      private Button btnDownloadData;
      private ComboBox comboBoxSelectCoordinate;
      private Label lblSelectCoordinate;
      private TextBox tbLocationNameAddress;
      private Label lblLocationName;
      private Button btnAssignAddress;
      private GroupBox gbLEDSettings;
      /// <summary>
      /// Setting a TrackBar's Value outside its Minimum to Maximum range throws
      /// ArgumentOutOfRangeException.
      /// </summary>
      private TrackBar trackBarLEDDayTimeBrightness;
      private Label lblLEDDayTimeBrightnessFeedback;
      private Label lblDayTimeBrightness;
      private Label lblLEDNightTimeBrightnessFeedback;
      private Label lblNightTimeBrightness;
      private TrackBar trackBarLEDNightTimeBrightness;
      private ToolStripComboBox toolStripComboBoxDifferentRegNr;
      private CheckedListBox checkedListBoxSettings;
      private Label lblMemoryUsage;
      private DataGridViewTextBoxColumn ColumnCoordinate;
      private DataGridViewTextBoxColumn ColumnType;
      private DataGridViewTextBoxColumn ColumnGoogleMapsReverseGeo;
      private DataGridViewTextBoxColumn ColumnGoogleMapsAddress;
      private ToolStripMenuItem enterNameAndSurnameToolStripMenuItem;
      private ToolStripMenuItem printTravelLogbookToolStripMenuItem;
      private ToolStripTextBox toolStripTextBoxNameSurname;
      private DataGridView CoordinateDataGridView;
      private DataGridViewTextBoxColumn ColumnTotalCoordinates;
      private DataGridView LogbookDefaultDataGridView;
      private DataGridViewTextBoxColumn ColumnD;
      private DataGridViewTextBoxColumn ColumnOkms;
      private DataGridViewTextBoxColumn ColumnCkms;
      private DataGridViewTextBoxColumn ColumnTotkms;
      private DataGridViewTextBoxColumn ColumnPkms;
      private DataGridViewTextBoxColumn ColumnBkms;
      private DataGridViewTextBoxColumn ColumnBTD;
      private DataGridViewTextBoxColumn ColumnAFOC;
      private DataGridViewTextBoxColumn ColumnARMC;
      private ToolStripLabel toolStripLabelGeoProgress;
      private Button btnAuotmatedUpdate;
      private GroupBox gbUserAccess;
      private Label lblRightsResult;
      private Label lblRights;
      private Button btnRunAppElevated;
      private Button btnElevate;
      private Label lblMyDocumentsPathResult;
      private Label lblMyDocuments;
      private DataGridViewTextBoxColumn ColumnDate;
      private DataGridViewTextBoxColumn ColumnOpeningKms;
      private DataGridViewTextBoxColumn ColumnClosingKms;
      private DataGridViewTextBoxColumn ColumnTotalKms;
      private DataGridViewTextBoxColumn ColumnPrivateKms;
      private DataGridViewTextBoxColumn ColumnBusinessKms;
      private DataGridViewTextBoxColumn ColumnBusinessTravelDetails;
      private DataGridViewTextBoxColumn ColumnActualFuelOilCosts;
      private DataGridViewTextBoxColumn ColumnActualRepairsMaintenanceCosts;
      private Button btnWriteInitialSetupData;
      private RadioButton rbPrivateOnly;
      private RadioButton rbBusinessOnly;
      private GroupBox gbCurrentLogbookSelection;
      private Label lblLogbookDisplayType;
      private CheckBox cbRM;
      private CheckBox cbFO;
      private Button btnRestoreDefaults;
      private Label lblISIConfiguredMessage;
      private ToolStripStatusLabel toolStripStatusLabelNetworkStatus;
      private ToolStripProgressBar toolStripProgressBarNetworkStatus;
      private ToolStripStatusLabel toolStripStatusLabelNetworkStatusFeedback;
      private StatusStrip statusStripNetworkName;
      //===============================================================================

   }
   //===============================================================================
   // End Form1 class declaration code scope
   //===============================================================================
}
