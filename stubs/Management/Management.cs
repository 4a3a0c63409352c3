// Stand-in for WMI (System.Management) on machines without it: only the members the library
// calls. It answers "Select SerialNumber from Win32_OperatingSystem" with this machine's own
// identity, the contents of /etc/machine-id. Compiled only where the OS is not Windows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        readonly string _Query;

        public ManagementObjectSearcher(string queryString) { _Query = queryString; }

        public ManagementObjectCollection Get()
        {
            Match m = Regex.Match(_Query, @"^\s*select\s+(.+?)\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!m.Success || !m.Groups[2].Value.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid query or class: " + _Query);
            var obj = new ManagementObject();
            foreach (string property in m.Groups[1].Value.Split(','))
            {
                if (!property.Trim().Equals("SerialNumber", StringComparison.OrdinalIgnoreCase))
                    throw new ManagementException("Not found: " + property.Trim());
                // Where /etc/machine-id is missing the serial is an empty string; WMI's
                // Win32_OperatingSystem gives the Windows product serial number.
                obj.Properties["SerialNumber"] = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : "";
            }
            return new ManagementObjectCollection(new List<ManagementObject> { obj });
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> _Objects;
        internal ManagementObjectCollection(List<ManagementObject> objects) { _Objects = objects; }
        public IEnumerator GetEnumerator() { return _Objects.GetEnumerator(); }
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// An unknown property name throws KeyNotFoundException here, where WMI's indexer throws
        /// ManagementException.
        /// </summary>
        public object this[string propertyName] { get { return Properties[propertyName]; } }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }
}
