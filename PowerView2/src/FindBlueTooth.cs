using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Microsoft.Win32;
using InTheHand.Net.Bluetooth;

namespace PowerView2
{
    /// <summary>
    /// Both methods read the BTHMODEM Enum list in the same index order, so entry n of
    /// GetDeviceNames() belongs to entry n of GetCOMPorts() only when the Microsoft branch was
    /// taken.
    /// </summary>
    public static class FindBlueTooth
    {
        /// <summary>
        /// Returns a string array containing a list of the Bluetooth Virtual Comm Ports on the PC
        /// </summary>
        /// <returns></returns>
        public static string[] GetCOMPorts()
        {
            try
            {
                //If Microsoft driver is used: the ports are stored at "HKLM\SYSTEM\CurrentControlSet\Services\BTHMODEM\Enum, and the port is stored in the subkey "PortName" of 
                //"HKLM\SYSTEM\CurrentControlSet\Enum\BTHENUM\Dev_XXXXXXXXXXXX\7&XXXXXXX&0&000000000000_C00000000\Device Parameters"
                if (BluetoothRadio.PrimaryRadio.SoftwareManufacturer.ToString() == "Microsoft")
                {
                    List<string> BTEnum = new List<string>();
                    RegistryKey rk = Registry.LocalMachine;
                    rk = rk.OpenSubKey("SYSTEM");
                    rk = rk.OpenSubKey("CurrentControlSet");
                    rk = rk.OpenSubKey("Services");
                    rk = rk.OpenSubKey("BTHMODEM");
                    rk = rk.OpenSubKey("Enum");
                    string[] ValueNames = rk.GetValueNames();
                    int i = 0;
                    // Values are named "0", "1", "2"... and the scan stops at the first missing
                    // index, so a gap in the numbering hides every later port.
                    while (ValueNames.Contains(i.ToString()))
                    {
                        BTEnum.Add(rk.GetValue(i.ToString()).ToString());
                        i++;
                    }

                    // One slot per enumerated device, so the array length and order match BTEnum
                    // exactly.
                    string[] COMPorts = new string[BTEnum.Count()];
                    i = 0;
                    foreach (string btenum in BTEnum)
                    {
                        rk = Registry.LocalMachine;
                        rk = rk.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\" + btenum + "\\Device Parameters");
                        // A device key without a "PortName" value throws here, and the catch then
                        // returns every serial port instead of the Bluetooth ones.
                        COMPorts[i] = rk.GetValue("PortName").ToString();
                        i++;
                    }
                    return COMPorts;
                }
                else if (BluetoothRadio.PrimaryRadio.SoftwareManufacturer.ToString() == "Broadcom")
                {
                    //If Broadcom driver is used, ports are found under "HKLM\SYSTEM\CurrentControlSet\Services\BTKRNL\ports"
                    RegistryKey rk = Registry.LocalMachine;
                    rk = rk.OpenSubKey("SYSTEM");
                    rk = rk.OpenSubKey("CurrentControlSet");
                    rk = rk.OpenSubKey("Services");
                    rk = rk.OpenSubKey("BTKRNL");
                    rk = rk.OpenSubKey("ports");
                    string[] ValueNames = rk.GetValueNames();
                    // Loop through the entire key to look for the Bluetooth COM port names that are in brackets
                    List<string> COMPorts = new List<string>();
                    foreach (string valuename in ValueNames)
                    {
                        // Value names look like "... Bluetooth Communications Port (COMn)"; only
                        // those are kept.
                        if (valuename.Contains("Bluetooth Communications Port"))
                        {
                            // Cut out only the Port Name from the string
                            string portname = valuename.Substring(valuename.IndexOf("(") + 1);
                            // Drops the closing bracket, assuming the name ends with ")".
                            portname = portname.Remove(portname.Length - 1);
                            COMPorts.Add(portname);
                        }
                    }
                    return COMPorts.ToArray();
                }
                else
                {
                    return SerialPort.GetPortNames();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including no radio (PrimaryRadio null) or a missing registry key,
                // falls back to all serial ports on the PC.
                return SerialPort.GetPortNames();
            }
        }

        /// <summary>
        /// Returns a string array containing a list of the Bluetooth devices that are paired with the PC. The list is ordered the same as GetCOMPorts()
        /// </summary>
        /// <returns></returns>
        public static string[] GetDeviceNames()
        {
            try
            {
                // Bluetooth Addresses listed at HKLM:\SYSTEM\CurrentControlSet\Services\BTHMODEM\Enum matches with the BT device
                // the last 12 digits of the Bluetooth address listed at "HKLM:\SYSTEM\CurrentControlSet\Enum\BTHENUM\Dev_XXXXXXXXXXXX\7&XXXXXXX&0&000000000000_C00000000\Device Parameters"
                // that matches with the order listed there
                List<string> BTEnum = new List<string>();
                RegistryKey rk = Registry.LocalMachine;
                rk = rk.OpenSubKey("SYSTEM");
                rk = rk.OpenSubKey("CurrentControlSet");
                rk = rk.OpenSubKey("Services");
                rk = rk.OpenSubKey("BTHMODEM");
                rk = rk.OpenSubKey("Enum");
                string[] ValueNames = rk.GetValueNames();
                int i = 0;
                while (ValueNames.Contains(i.ToString()))
                {
                    string btaddress = rk.GetValue(i.ToString()).ToString();
                    // Keeps the text after the last "&" and before the "_", e.g.
                    // "7&abc&0&00112233AABB_C00000000" gives "00112233AABB", the device address.
                    btaddress = btaddress.Substring(btaddress.LastIndexOf("&") + 1);
                    btaddress = btaddress.Remove(btaddress.IndexOf("_"));
                    BTEnum.Add(btaddress);
                    i++;
                }

                rk = Registry.LocalMachine;
                rk = rk.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\BTHPORT\\Parameters\\Devices");
                string[] DeviceNames = new string[BTEnum.Count];
                i = 0;
                ValueNames = rk.GetSubKeyNames();
                foreach (string btenum in BTEnum)
                {
                    // Subkeys under Devices are lower-case addresses, so the Enum address is
                    // lower-cased before comparing.
                    if (ValueNames.Contains(btenum.ToLower()))
                    {
                        RegistryKey device = rk.OpenSubKey(btenum);
                        if (device.GetValueNames().Contains("Name"))
                        {
                            byte[] BName = (byte[])device.GetValue("Name");
                            string BTName = "";
                            foreach (byte b in BName)
                            {
                                // The name is stored as raw bytes; each byte becomes one char, so
                                // only single-byte text comes through unchanged.
                                BTName += (char)b;
                            }
                            // Only meter names starting "EP350" or "PQ" are returned; any other
                            // paired device gets "X" so the indexes still line up with the ports.
                            if (BTName.StartsWith("EP350") || BTName.StartsWith("PQ"))
                            {
                                DeviceNames[i] = BTName.Remove(BTName.Length - 1); // trim away the NUL terminator
                            }
                            else
                            {
                                DeviceNames[i] = "X";
                            }
                        }
                        else
                        {
                            DeviceNames[i] = "X";
                        }
                        // i advances in every branch so that each address fills exactly one slot.
                        i++;
                    }
                    else
                    {
                        DeviceNames[i] = "X";
                        i++;
                    }
                }

                return DeviceNames;
            }
            catch (Exception ex)
            {
                // On any failure an empty array is returned, which will then be shorter than the
                // port list.
                return new string[] { };
            }
        }
    }
}
