/*
 * Locates and reads INI configuration through the Win32 profile-string calls, and sets up the
 * application's folder tree under the user's Documents folder. SearchDeviceiniFile scans the
 * MibeNix folder under Program Files recursively for an .ini path containing the name given to the
 * constructor, and stores it in striniFile. GetDeviceiniFileProperties walks every section and key
 * of a given file and appends each value to strTotaliniPaths through the shared
 * intTotaliniPathsIndex. SetupFilesFolders creates any missing folders, writes their paths as
 * key=value lines into a machine-scoped isolated storage file, and fills the caller's array with
 * the same paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Principal;


namespace ZenleNix
{
    /// <summary>
    /// Class Constructors.
    /// Initialize the iniFileConfiguration object
    /// </summary>
    public class iniFileConfiguration
    {
        /// <summary>
        /// Globals variables, use as a mother class interface
        /// </summary>
        public string strDefaultValue = "";
        /// <summary>
        /// Holds the .ini paths found by the last SearchDeviceiniFile call and stays empty until
        /// that method runs.
        /// </summary>
        public string[] strarrayiniFiles = new string[0];
        public string striniFileName = "";
        /// <summary>
        /// Full path of the first match found by SearchDeviceiniFile; it stays empty if nothing has
        /// matched and keeps an earlier match when a later search finds none.
        /// </summary>
        public string striniFile = "";
        public string strUserManualPath = "";
        public string strBootloadingPath = "";
        /// <summary>
        /// Receives the values read by GetDeviceiniFileProperties; with 80 slots and an index that
        /// is never reset, a total above 80 keys across all calls throws IndexOutOfRangeException.
        /// </summary>
        public string[] strTotaliniPaths = new string[80];
        /// <summary>
        /// Root searched for .ini files and base of the configuration and manual paths that
        /// SetupFilesFolders writes; it is evaluated once per instance.
        /// </summary>
        public string strEnvironmentApplicationFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\MibeNix";
		
		

        /// <summary>
        /// Variable Declarations:
        /// Declare private variables, only for testing in this class
        /// </summary>
        private int intItemCount;

        /// <summary>
        /// Constructor: stores the ini file name to search for
        /// </summary>
        public iniFileConfiguration(string strDevicePathDirectoriesSetup)
        {
            // Only a substring is stored: SearchDeviceiniFile accepts any found path that contains
            // it, so "DeviceConfiguration.ini" would also match "OldDeviceConfiguration.ini".
            striniFileName = strDevicePathDirectoriesSetup;
        }

        /// <summary>
        /// DLL Import section: The follow syntax reads the iniFile ini file into the application
        /// The syntax is given as: "kernel32", the native library that contains the function
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
        ExactSpelling = true, CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnString, int nSize, string lpFilename);

        /// <summary>
        /// DLL Import section: The follow syntax writes the portNameSetup ini file into the application
        /// The syntax is given as: "kernel32", the native library that contains the function
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall,
        ExactSpelling = true, CharSet = CharSet.Unicode)]
        static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);

        /// <summary>
        /// Get Windows security and user access privileges
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "#680")]
        static extern bool IsUserAnAdmin();


        /// <summary>
        /// Function GetDeviceiniFileProperties section:
        /// Used to get the iniFile properties from the iniFile ini file 
        /// </summary>
        public string[] GetDeviceiniFileProperties(string striniFile)
        {
            // Passed as the default for every key, so a lookup that yields nothing is stored as an
            // empty string.
            string strDefaultProperties = "";
            string PropertyData;

            // Get Categories from the ini file in use
            List<string> Categories = GetCategories(striniFile);

            // Values from all sections are flattened into one list in section-then-key order, and
            // the section and key names are not kept.
            foreach (string subCategory in Categories)
            {
                List<string> Keys = GetKeys(striniFile, subCategory);

                foreach (string Key in Keys)
                {
                    PropertyData = GetIniFileString(striniFile, subCategory, Key, strDefaultProperties);
                    // The index is shared and never reset here, so a second call appends after the
                    // first call's values instead of overwriting them.
                    strTotaliniPaths[intTotaliniPathsIndex] = PropertyData;
                    intTotaliniPathsIndex++;
                }
            }
            // Returns the whole 80-slot field array, so unused slots are null;
            // intTotaliniPathsIndex tells callers how many slots are filled.
            return strTotaliniPaths;
        } /// End of GetDeviceiniFileProperties function

        
        /// <summary>
        /// Count of filled entries in strTotaliniPaths; only GetDeviceiniFileProperties advances
        /// it.
        /// </summary>
        public int intTotaliniPathsIndex;

        /// <summary>
        /// Function GetIniFile section:
        /// Used to get the iniFile properties from the iniFile ini file 
        /// </summary>
        private static string GetIniFileString(string striniFile, string category, string key, string defaultValue)
        {
            // The space-filled buffer receives the value and a terminating null, and the API
            // truncates values longer than 1023 characters.
            var strValueRetVal = new string(' ', 1024);
            GetPrivateProfileString(category, key, defaultValue, strValueRetVal, 1024, striniFile);
            // Cuts at the first null, which drops the terminator and the space padding; for
            // example, "COM3\0   ..." gives "COM3".
            return strValueRetVal.Split('\0')[0];
        } /// End of GetIniFileString function


        /// <summary>
        /// Function GetKeys section:
        /// Used to get the Keys from the iniFile ini file 
        /// </summary>
        private static List<string> GetKeys(string striniFile, string category)
        {
            var strKeysRetVal = new string(' ', 32768);
            // With a null key name, the API returns every key name in the section, each
            // null-terminated, with one more null after the last name.
            GetPrivateProfileString(category, null, null, strKeysRetVal, 32768, striniFile);
            var Keys = new List<string>(strKeysRetVal.Split('\0'));
            // Splitting "a\0b\0\0   ..." gives "a", "b", an empty entry and the leftover padding,
            // and removing the last two entries leaves only the key names.
            Keys.RemoveRange(Keys.Count - 2, 2);
            return Keys;
        }

        /// <summary>
        /// Function GetCategories section:
        /// Used to get the categories from the iniFile ini file 
        /// </summary>
        private static List<string> GetCategories(string striniFile)
        {
            var strCatRetVal = new string(' ', 65536);
            // With null section and key names, the API lists every section name in the same
            // null-separated, double-null-terminated form.
            GetPrivateProfileString(null, null, null, strCatRetVal, 65536, striniFile);
            var Categories = new List<string>(strCatRetVal.Split('\0'));
            // As in GetKeys, this drops the empty entry from the final null and the leftover
            // padding.
            Categories.RemoveRange(Categories.Count - 2, 2);
            return Categories;
        } /// end of getcategories

        /// <summary>
        /// Function SearchDeviceiniFile section:
        /// Used to search for the device ini file and return iniFile 
        /// </summary>
        public string SearchDeviceiniFile()
        {
			// Recursive search under the application folder; Directory.GetFiles throws
			// DirectoryNotFoundException if that folder does not exist.
			strarrayiniFiles = Directory.GetFiles(strEnvironmentApplicationFolder, "*.ini", SearchOption.AllDirectories);
			intItemCount = 0;
            foreach (var Device in strarrayiniFiles)
            {
				// "DeviceConfiguration.ini"
				if (Device.Contains(striniFileName))
				{
					// intItemCount tracks the loop position, so this is the same path as Device,
					// and the first match in GetFiles order wins.
					striniFile = strarrayiniFiles[intItemCount];
					break;
				}
				else
				{
					intItemCount++;
				}
            } /// End of scroll through the string array
            // If nothing matched, this returns whatever striniFile already held, which is the
            // empty string on a fresh instance.
            return striniFile;
        } /// End of SearchDeviceiniFileVersion function


        /// <summary>
        /// Function SetUploadConfigurationFiles section:
        /// Used to Setup the required Device folders/directories for use by the app 
        /// </summary>
        public string[] SetupFilesFolders(string[] strDevicePathDirectories)
        {
            string strMibeNixFolder;
            string strAddressLookupDatabase;
            string strRegNrLookupDatabase;
            string strLogbookMainBackupDataFolder;
            string strFirmwareLoadingMainFolder;
            string strFirmwareStoreDataFolder;
            string strFirmwareStoreHexFilesFolder;
            string strCommandErrorCodeDescriptionsDatabase;

            // Index 0 is the root under Documents. Indexes 5 and 6 are nested under Bootloading
            // (index 4); all the others sit directly under the root. Example:
            // Documents\MibeNix\Bootloading\DeviceRawData.
            string[] strDeviceFoldersValues = { "\\MibeNix",
                                                "\\AddressLookupDatabase",
                                                "\\RegNrLookupDatabase",
                                                "\\LogbookBackupData",
                                                "\\Bootloading",
                                                "\\DeviceRawData",
                                                "\\FirmwareApplicationFiles",
                                                "\\CommandErrorCodeDescriptions",
                                              };
            string strDirPathHeadingLine = null;
            string strConfigurationFilePath = null;
            string strUserManualFilePath = null;
            string strBootloaderFilePath = null;
            string strBackupMainFolderDirectory = null;
            string strRestoreMainFolderDirectory = null;
            string strStoreDataFilePath = null;
            string strStoreHexFilePath = null;
            string strDatabaseAddrressLookupFilePath = null;
            string strDatabaseRegNrLookupFilePath = null;
            string strCommandErrorCodeDescriptionsPath = null;

            // The result is discarded, so the folders below are created whatever the user's
            // privileges.
            IsUserAnAdmin();

            // Personal resolves to the user's Documents folder, which is the root of every folder
            // built below.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var local_appdata_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var common_appdata_path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            strMibeNixFolder = path + strDeviceFoldersValues[0];
            strAddressLookupDatabase = strMibeNixFolder + strDeviceFoldersValues[1];
            strRegNrLookupDatabase = strMibeNixFolder + strDeviceFoldersValues[2];
            strLogbookMainBackupDataFolder = strMibeNixFolder + strDeviceFoldersValues[3];
            strFirmwareLoadingMainFolder = strMibeNixFolder + strDeviceFoldersValues[4];
            strFirmwareStoreDataFolder = strMibeNixFolder + strDeviceFoldersValues[4] + strDeviceFoldersValues[5];
            strFirmwareStoreHexFilesFolder = strMibeNixFolder + strDeviceFoldersValues[4] + strDeviceFoldersValues[6];
            strCommandErrorCodeDescriptionsDatabase = strMibeNixFolder + strDeviceFoldersValues[7];

            DirectoryInfo myDeviceMainDataDirFolders = new DirectoryInfo(strMibeNixFolder);
            DirectoryInfo myDeviceAddressLookupDirFolders = new DirectoryInfo(strAddressLookupDatabase);
            DirectoryInfo myDeviceRegNrLookupDirFolders = new DirectoryInfo(strRegNrLookupDatabase);
            DirectoryInfo myDeviceBackupLogbookDataDirFolders = new DirectoryInfo(strLogbookMainBackupDataFolder);
            DirectoryInfo myFirmwareLoadingDirFolders = new DirectoryInfo(strFirmwareLoadingMainFolder);
            DirectoryInfo myFirmwareStoreDataDirFolders = new DirectoryInfo(strFirmwareStoreDataFolder);
            DirectoryInfo myFirmwareStoreHexAppFilesDirFolders = new DirectoryInfo(strFirmwareStoreHexFilesFolder);
            DirectoryInfo myCommandErrorCodeDescriptionsDirFolders = new DirectoryInfo(strCommandErrorCodeDescriptionsDatabase);

            // Each folder is created only when missing, so repeat calls leave existing folders and
            // their contents alone, and DirectoryInfo.Create also builds any missing parent
            // folders.
            if (!myDeviceMainDataDirFolders.Exists)
            {
                myDeviceMainDataDirFolders.Create();
            }
            if (!myDeviceAddressLookupDirFolders.Exists)
            {
                myDeviceAddressLookupDirFolders.Create();
            }
            if (!myDeviceRegNrLookupDirFolders.Exists)
            {
                myDeviceRegNrLookupDirFolders.Create();
            }
            if (!myDeviceBackupLogbookDataDirFolders.Exists)
            {
                myDeviceBackupLogbookDataDirFolders.Create();
            }
            if (!myFirmwareLoadingDirFolders.Exists)
            {
                myFirmwareLoadingDirFolders.Create();
            }
            if (!myFirmwareStoreDataDirFolders.Exists)
            {
                myFirmwareStoreDataDirFolders.Create();
            }
            if (!myFirmwareStoreHexAppFilesDirFolders.Exists)
            {
                myFirmwareStoreHexAppFilesDirFolders.Create();
            }
            if (!myCommandErrorCodeDescriptionsDirFolders.Exists)
            {
                myCommandErrorCodeDescriptionsDirFolders.Create();
            }


            // The file goes into machine-scoped isolated storage for the current domain, not into
            // the folders just created, and FileMode.Create truncates any earlier copy so each
            // call rewrites the file in full.
            using (var userstore = IsolatedStorageFile.GetMachineStoreForDomain())
            {
                using (var stream = new IsolatedStorageFileStream("DevicePathDirectoriesSetup.ini", FileMode.Create, userstore))
                {
                    using (var write = new StreamWriter(stream))
                    {
                        // Written as one [PathDirectories] section of key=value lines, the layout
                        // the profile-string API reads; the backup and restore keys both point at
                        // the LogbookBackupData folder.
                        strDirPathHeadingLine = "[PathDirectories]";
                        strConfigurationFilePath = "ConfigurationfilePath=" + strEnvironmentApplicationFolder + "\\DeviceConfiguration.ini";
                        strUserManualFilePath = "UsermanualFilePath=" + strEnvironmentApplicationFolder + "\\UserManual.pdf";
                        strBootloaderFilePath = "BootloaderFilePath=" + strFirmwareLoadingMainFolder;
                        strBackupMainFolderDirectory = "BackupMainFolderDirectory=" + strLogbookMainBackupDataFolder;
                        strRestoreMainFolderDirectory = "RestoreMainFolderDirectory=" + strLogbookMainBackupDataFolder;
                        strStoreDataFilePath = "StoreDataFilePath=" + strFirmwareStoreDataFolder;
                        strStoreHexFilePath = "StoreHexFilePath=" + strFirmwareStoreHexFilesFolder;
                        strDatabaseAddrressLookupFilePath = "DatabaseAddrressLookupFilePath=" + strAddressLookupDatabase;
                        strDatabaseRegNrLookupFilePath = "DatabaseRegNrLookupFilePath=" + strRegNrLookupDatabase;
                        strCommandErrorCodeDescriptionsPath = "CommandErrorCodeDescriptionsFilePath=" + strCommandErrorCodeDescriptionsDatabase;


                        write.WriteLine(strDirPathHeadingLine);
                        write.WriteLine(strConfigurationFilePath);
                        write.WriteLine(strUserManualFilePath);
                        write.WriteLine(strBootloaderFilePath);
                        write.WriteLine(strBackupMainFolderDirectory);
                        write.WriteLine(strRestoreMainFolderDirectory);
                        write.WriteLine(strStoreDataFilePath);
                        write.WriteLine(strStoreHexFilePath);
                        write.WriteLine(strDatabaseAddrressLookupFilePath);
                        write.WriteLine(strDatabaseRegNrLookupFilePath);
                        write.WriteLine(strCommandErrorCodeDescriptionsPath);

                    }
                }
            }

            // The caller's array must hold at least 11 elements, or IndexOutOfRangeException is
            // thrown after the file has already been written. Indexes 0 to 9 follow the order of
            // the ini keys, and index 10 is the Documents root.
            strDevicePathDirectories[0] = strEnvironmentApplicationFolder + "\\DeviceConfiguration.ini";
            strDevicePathDirectories[1] = strEnvironmentApplicationFolder + "\\UserManual.pdf";
            strDevicePathDirectories[2] = strFirmwareLoadingMainFolder;
            strDevicePathDirectories[3] = strLogbookMainBackupDataFolder;
            strDevicePathDirectories[4] = strLogbookMainBackupDataFolder;
            strDevicePathDirectories[5] = strFirmwareStoreDataFolder;
            strDevicePathDirectories[6] = strFirmwareStoreHexFilesFolder;
            strDevicePathDirectories[7] = strAddressLookupDatabase;
            strDevicePathDirectories[8] = strRegNrLookupDatabase;
            strDevicePathDirectories[9] = strCommandErrorCodeDescriptionsDatabase;
            strDevicePathDirectories[10] = path;

            // Returns the same array instance the caller passed in, now filled.
            return strDevicePathDirectories;
        }/// End of SetupFilesFolders function
    } /// End of iniFileConfiguration class
}
