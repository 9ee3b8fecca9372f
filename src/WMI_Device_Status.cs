/*
 * Finds serial ports through WMI by querying Win32_SerialPort instances and keeping those whose
 * Description contains the given name. Get_USBtoSerial_Status builds the list, Get_PortName_Array
 * reduces it to DeviceID values such as COM port names, and View_USBtoSerial_Status shows each
 * match in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// デバイスドライバ情報取得
    /// USB to Serial ポート名取得
    /// 
    /// </summary>
    public class WMI_Device_Status
    {
        public class USB_Device_ID
        {
            /// <summary>
            /// The code here never sets VID, PID or SID, so they stay null and print as empty text
            /// in View_USBtoSerial_Status.
            /// </summary>
            public string VID;
            public string PID;
            public string SID;
        }
        public class USBtoSerial_Status : USB_Device_ID
        {
            public string PortNumber;
            public string PortName;

        }

        public void View_USBtoSerial_Status(string name)
        {
            USBtoSerial_Status[] USBtoSerialStatusArray = Get_USBtoSerial_Status(name);
            // An empty result shows the not-found message; the loop after it then runs zero times.
            if(USBtoSerialStatusArray.Length == 0)
            {
                MessageBox.Show("目的のポートは見つかりませんでした。");

            }
            for (int i = 0; i < USBtoSerialStatusArray.Length; i++)
            {
                MessageBox.Show("PortName : " + USBtoSerialStatusArray[i].PortName + "\n"
                                + "PortNumber : " + USBtoSerialStatusArray[i].PortNumber + "\n"
                                + "SerialID : " + USBtoSerialStatusArray[i].SID + "\n"
                                + "VID : " + USBtoSerialStatusArray[i].VID + "\n"
                                + "PID : " + USBtoSerialStatusArray[i].PID);

            }
        }

        public String[] Get_PortName_Array(String name)
        {
            USBtoSerial_Status[] USBtoSerialStatusArray = Get_USBtoSerial_Status(name);
            String[] portNameArray = new String[USBtoSerialStatusArray.Length];

            for (int i = 0; i < USBtoSerialStatusArray.Length; i++)
            {
                // Returns DeviceID values, not descriptions, in WMI enumeration order.
                portNameArray[i] = USBtoSerialStatusArray[i].PortNumber;
            }
            return portNameArray;
        }

        public USBtoSerial_Status[] Get_USBtoSerial_Status(String name)
        {
            List<USBtoSerial_Status> USBtoSerialStatusList = new List<USBtoSerial_Status>();

            try
            {
                System.Management.ManagementClass mcDevice = new System.Management.ManagementClass("Win32_SerialPort");

                int i = 0;

                System.Management.ManagementObjectCollection drivers = mcDevice.GetInstances();

                foreach (System.Management.ManagementObject driver in drivers)
                {

                    // Description becomes PortName and DeviceID becomes PortNumber; an empty name
                    // matches every port, since IndexOf returns 0 for it.
                    String str = (String)driver.GetPropertyValue("Description");

                    if (str.IndexOf(name) >= 0 && str.Contains(name))
                    {
                        USBtoSerial_Status status = new USBtoSerial_Status();

                        status.PortName = str;
                        status.PortNumber = (String)driver.GetPropertyValue("DeviceID");
                        USBtoSerialStatusList.Add(status);
                        i++;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is shown in a message box, and the ports matched before it are still
                // returned.
                MessageBox.Show(e.ToString(), "The process failed: {0}");
            }

            return USBtoSerialStatusList.ToArray();
        }


    }
}
