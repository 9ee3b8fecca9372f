// Stand-in for Windows' device list (WMI, System.Management), which Mono does not implement.
// Used in place of the framework's assembly when the program is built off Windows. It answers
// the two classes the program asks for from what stand-in devices publish in the working
// directory (the folder where their port links are): each "<port>.port" file holds lines
// "PortName=COM3", "Pid=<the publishing process>" and either "Serial=<serial>" (an FT232R USB-serial cable, listed by
// Win32_PnPEntity as Windows names it) or "Description=<text>" (a port listed by
// Win32_SerialPort). A file whose process has ended is skipped, as Windows drops an unplugged
// device.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            return properties.TryGetValue(propertyName, out value) ? value : null;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            string[] files = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.port");
            Array.Sort(files);
            foreach (string file in files)
            {
                Dictionary<string, string> published = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                        published[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
                string port, pid;
                if (!published.TryGetValue("PortName", out port) || !published.TryGetValue("Pid", out pid) || !Running(pid))
                    continue;

                Dictionary<string, object> properties = new Dictionary<string, object>();
                string value;
                if (className == "Win32_PnPEntity" && published.TryGetValue("Serial", out value))
                {
                    properties["Name"] = "USB Serial Port (" + port + ")";
                    properties["DeviceID"] = @"FTDIBUS\VID_0403+PID_6001+" + value + @"\0000";
                }
                else if (className == "Win32_SerialPort" && published.TryGetValue("Description", out value))
                {
                    properties["Description"] = value;
                    properties["DeviceID"] = port;
                }
                else
                {
                    continue;
                }
                list.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(list);
        }

        private static bool Running(string pid)
        {
            try
            {
                return !Process.GetProcessById(int.Parse(pid)).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
