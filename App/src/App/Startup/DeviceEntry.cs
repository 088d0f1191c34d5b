/*
 * Holds an ID and an item name, both starting as the StringTable.GetString63() value, in
 * sequential layout.
 */
using System.Runtime.InteropServices;
using App.Strings;

namespace App.Startup
{
    [StructLayout(LayoutKind.Sequential)]
    public class DeviceEntry
    {
        public string mID = StringTable.GetString63();
        public string mItemName = StringTable.GetString63();
    }
}
