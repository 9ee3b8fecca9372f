/*
 * Lists FTDI USB serial adapters with vendor 0403 and product 6001 that Windows has bound to a COM
 * port, by scanning every Win32_PnPEntity instance through WMI. Each match becomes an FT232_ID
 * record whose port name, COM number and serial ID are parsed out of the device's Name and
 * DeviceID strings.
 */
using System;
using System.Collections.Generic;
using System.Management;              //ManagementObjectSearcher 関連で必要
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class WMI_FT232R_ID
    {
        /// <summary>
        /// One matched adapter; VID and PID are "0403" and "6001" in every returned record, since
        /// only devices with both are added.
        /// </summary>
        public struct FT232_ID
        {
            public string VID;
            public string PID;
            public string SID;
            public string PortNumber;
            public string PortName;
        }    
        public FT232_ID[] Get_FT232R_ID()
        {
            // Stays empty if no device matches or if the query fails before any match.
            List<FT232_ID> ts = new List<FT232_ID>();
               try
               {
                 ManagementClass mc = new ManagementClass("Win32_PnPEntity");

                 string str="";
                 int number=0;
                 foreach (ManagementObject retObjCol in mc.GetInstances())
                 {
                     //文字列取得
                     Object name = retObjCol.GetPropertyValue("Name");
                     // A device without a Name is treated as empty text, which never matches the
                     // search below.
                     if(name == null)
                     {
                         str = ""; 
                     }
                     else
                     {
                         str = (String)name;
                     }
                     //FT232の情報取得
                     if(str.IndexOf("USB Serial Port")>=0)
                     {
                         FT232_ID ft232;
                         String deviceID = (string)retObjCol.GetPropertyValue("DeviceID");
                         ft232.VID = deviceID.Contains("VID_0403") ? "0403" : "";
                         ft232.PID = deviceID.Contains("PID_6001") ? "6001" : "";
                         // Adapters without "(COM" in their Name, i.e. not shown with a COM port,
                         // are skipped.
                         if((ft232.VID == "0403") & (ft232.PID == "6001") & str.Contains("(COM"))
                         {
                             // For "USB Serial Port (COM3)" this keeps "USB Serial Port " with the
                             // trailing space.
                             ft232.PortName = str.Remove(str.IndexOf("(COM"));
                             // Removal starts one character before the first "(", so " (COM3)" is
                             // kept; stripping the brackets and trimming then gives "COM3".
                             ft232.PortNumber = str.Remove(0, str.IndexOf("(") - 1);
                             ft232.PortNumber = ft232.PortNumber.Replace("(", "");
                             ft232.PortNumber = ft232.PortNumber.Replace(")", "");
                             ft232.PortNumber = ft232.PortNumber.Trim();                             
                             // For a DeviceID of "FTDIBUS\VID_0403+PID_6001+XYZ123A\0000" the two
                             // removals leave "XYZ123A".
                             ft232.SID = deviceID.Replace("FTDIBUS\\VID_0403+PID_6001+","");
                             ft232.SID = ft232.SID.Replace("\\0000","");
                             ts.Add(ft232);
                             number++;
                         }
                     }
                 }
                
               }
               catch (Exception ext2)
               {
                 // Could not execute the query
                 MessageBox.Show(ext2.ToString(),"The process failed: {0}");
               }
               // After an exception, which is reported in a message box, the records found before
               // it are still returned.
               return ts.ToArray();
           }
    }

}
