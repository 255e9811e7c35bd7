/*
 * Runs the library end to end: checks licence 10, optionally against a server, prints the
 * localized browsable properties of three driver settings nodes, matches this process against a
 * module list, and formats today's date through the native date API.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using P6LibDLL;
using P6LibDLL.Kernel32;

// Usage: Example [serverIP] [supportedModulesList]
string serverIP = args.Length > 0 ? args[0] : "";
string modules = args.Length > 1 ? args[1] : "winproj.exe[winproj,12.0.*.*-12.0.*.*]";

// The using block disposes the licence object as soon as the single check has been printed.
using (COpus opus = new COpus(serverIP, ""))
{
    Console.WriteLine("Licence for application 10: " + (opus.Check(10) ? "valid" : "not found"));
}

CP6Settings settings = new CP6Settings();
settings.Items = new CBaseSettings[] { new CMSProjectDriverSettings(), new COfficeDriverSettings(), new COutlookDriverSettings() };
foreach (CBaseSettings node in settings.Items)
{
    Console.WriteLine(node.NodeTitle);
    // Filtering on BrowsableAttribute.Yes keeps hidden members such as NodeTitle out of the
    // listing.
    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(node, new Attribute[] { BrowsableAttribute.Yes }))
    {
        Console.WriteLine("  " + property.DisplayName + ": " + property.Description);
    }
}

Console.WriteLine("This process matches " + modules + ": " + CFileVersionHelper.Compare(modules, Process.GetCurrentProcess()));

DateTime now = DateTime.Now;
Kernel32NativeAPI.SystemTime today = new Kernel32NativeAPI.SystemTime { wYear = (ushort)now.Year, wMonth = (ushort)now.Month, wDay = (ushort)now.Day };
StringBuilder text = new StringBuilder(64);
Kernel32NativeAPI.GetDateFormatW(0, 0, today, "yyyy/MM/dd", text, text.Capacity);
Console.WriteLine("Today: " + text);
