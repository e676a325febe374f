/*
 * Three static string-to-int dictionaries; nothing here creates them, so each is null until it is
 * assigned.
 */
using System.Collections.Generic;
using Microsoft.Win32;

internal class LookupTables
{
    internal static Dictionary<string, int> NameIds;
    internal static Dictionary<string, int> KeyIds;
    internal static Dictionary<string, int> CodeIds;
}
