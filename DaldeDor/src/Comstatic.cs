/*
 * Lists the COM port names mapped under the registry key
 * HKEY_LOCAL_MACHINE\Hardware\DEVICEMAP\SERIALCOMM by calling the ANSI registry API directly.
 * GetSerialPortNames opens the key and enumerates its values by index until the API reports no
 * more items. It pulls a COMn name out of each value's data and closes the key in a finally block.
 * Failures are traced instead of thrown, and an empty array, not null, is returned when nothing
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace DaldeDor
{
    class Comstatic
    {
        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int RegCloseKey(
        int hKey // handle to open key
        );

        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int RegOpenKey(
        uint hKey, // handle to open key  
        string lpSubKey, // subkey name 
        ref int phkResult // handle to open key
        );

        [DllImport("advapi32.dll", EntryPoint = "RegEnumValueA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int RegEnumValue(
        int hKey, // handle to key to query
        int dwIndex, // index of value to query
        [MarshalAs(UnmanagedType.VBByRefStr)]
        ref string lpValueName, // value name
        ref int lpcbValueName, // size of value name 
        int lpReserved, // reserved   
        int lpType, // type buffer 
        [MarshalAs(UnmanagedType.VBByRefStr)]
        ref string lpData, // data buffer 
        ref int lpcbData // size of data buffer   
        );

        /// <summary>
        /// Returns the matched names in enumeration order, without removing duplicates.
        /// Silabser.InitPort uses it to check which of the device's registered ports the system
        /// lists.
        /// </summary>
        public static string[] GetSerialPortNames()
        {
            string[] serialPortNames = null;
            List<string> list = new List<string>();

            uint HKEY_LOCAL_MACHINE = 0x80000002;
            int phkResult = -1;
            int result = RegOpenKey(HKEY_LOCAL_MACHINE, "Hardware\\DEVICEMAP\\SERIALCOMM", ref phkResult);

            Trace.WriteLine("Comstatic:30 lines,RegOpenKey:" + result + "\tstatus:true");

            try
            {
                if (result == 0)
                {
                    int index = 0;
                    int bufferSize = 255;
                    int ERROR_NO_MORE_ITEMS = 259;
                    // VBByRefStr marshals these strings as in-out buffers, so padding them to 255
                    // characters gives the API room to write into them.
                    string lpValueName = "".PadRight(bufferSize, ' ');  // give maximum buffer for val_name
                    int lpcbValueName = bufferSize;      // size of lpValueName,

                    int lenCOMpDataBuf = bufferSize;   // size of enough length for port enumeration  

                    string COMpDataBuf = "".PadRight(bufferSize, ' ');

                    // Only return code 259 ends the loop; any other code still runs the body and
                    // moves on to the next index.
                    while (RegEnumValue(phkResult, index, ref lpValueName, ref lpcbValueName, 0, 0, ref COMpDataBuf, ref lenCOMpDataBuf) != ERROR_NO_MORE_ITEMS)
                    {
                        if (lenCOMpDataBuf > 0)
                        {
                            // The data length can include the terminating null. For "COM3" plus
                            // its terminator the length 5 becomes 4, and Substring yields "COM3".
                            if (COMpDataBuf[lenCOMpDataBuf - 1] == '\0') lenCOMpDataBuf--;

                            string strCOM = COMpDataBuf.Substring(0, lenCOMpDataBuf);

                            // Matches COM1 through COM999 anywhere in the data, ignoring case.
                            // "COM0" is skipped, and from "COM1234" only "COM123" is taken.
                            string pattern = @"COM[1-9][0-9]{0,2}";
                            if (Regex.IsMatch(strCOM, pattern, RegexOptions.IgnoreCase))
                            {
                                strCOM = Regex.Match(strCOM, pattern, RegexOptions.IgnoreCase).Value;
                                Trace.WriteLine("Comstatic:53 lines,temocom:" +strCOM +"\tstatus:true");
                                strCOM = strCOM.Trim(new char[] { '(', ')' });
                                list.Add(strCOM);
                            }
                        }
                        index++;

                        // The API overwrites both size variables with the lengths it actually
                        // wrote. They are reset here so the next call is again offered the full
                        // 255-character buffers.
                        lpValueName = "".PadRight(bufferSize, ' ');
                        lpcbValueName = bufferSize;
                        lenCOMpDataBuf = bufferSize;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Comstatic:69 lines,GetSerialPortNames Error:" + ex.Message + "\tstatus:true");
            }
            finally
            {
                // The key is closed only if RegOpenKey returned 0, because phkResult holds no
                // handle otherwise.
                if (result == 0) RegCloseKey(phkResult);
            }

            if (list.Count == 0) serialPortNames = new string[0];
            else serialPortNames = list.ToArray();
            return serialPortNames;
        }
    }
}
