using System;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;

namespace Jaltevio.System.Licensing {
   /// <summary>The machine's identification (precode) that a license is requested for.</summary>
   public static partial class LicenseInfo {
      /// <summary>Returns the running PCI Ethernet adapters, wired and running ones first (see
      /// EthAdapterComparer).</summary>
      private static List<LicenseInfo.EthernetAdapter> GetEthernetAdapters() {
         List<LicenseInfo.EthernetAdapter> adapters = new List<LicenseInfo.EthernetAdapter>();
         foreach( KeyValuePair<ManagementObject, bool> pair in FindMO("Ethernet 802.3") ) {
            adapters.Add(new LicenseInfo.EthernetAdapter(pair.Key, pair.Value));
         }
         adapters.Sort(EthAdapterComparer);
         return adapters;
      }

      /// <summary>Returns the precode of the identification adapter found through WMI, or null
      /// when the machine has none.</summary>
      public static string GetPrecodeWMI() {
         LicenseInfo.EthernetAdapter adapter = GetIdentificationEthernetAdapter();
         if( adapter == null ) {
            return null;
         }
         return FormatPrecode(adapter.MacAddress.Replace(":", ""));
      }

      /// <summary>Returns the precode of the first Ethernet interface that is up, found through the
      /// network interfaces of the system, or null when there is none.</summary>
      public static string GetPrecode() {
         foreach( NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces() ) {
            if( networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet
               && networkInterface.OperationalStatus == OperationalStatus.Up ) {
               return FormatPrecode(networkInterface.GetPhysicalAddress().ToString());
            }
         }
         return null;
      }
   }

   public partial class RegisterForm {
      /// <summary>Brings the form to the front, so that it stays above the windows of a program
      /// starting behind it.</summary>
      private void OnTick(object sender, EventArgs e) {
         BringToFront();
         Activate();
      }

      private void cancelButton_Click(object sender, EventArgs e) {
         Close();
      }
   }
}
