/*
 * Stores string and bool settings as named values under one fixed key in the current user's
 * registry hive. Reads fall back to the caller's default when the key or value is missing or
 * access fails, and writes create the key if needed and silently drop any error.
 */
using System;
using Microsoft.Win32;

static class RegistrySettings
{
    public static string Read(string name)
    {
        return Read(name, null);
    }

    public static string Read(string name, string defaultValue)
    {
        try
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(REPOSITORYBASEKEY);
            if (key != null)
            {
                object o = key.GetValue(name, defaultValue);
                key.Close();
                // A value stored with a non-string type, such as a number, is ignored and the
                // default is returned.
                if (o is String)
                    return (String)o;
            }
        }
        catch (Exception)
        {
        }

        return defaultValue;
    }

    public static void Write(string name, string value)
    {
        try
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(REPOSITORYBASEKEY);
            if (key != null)
            {
                key.SetValue(name, value);
                key.Close();
            }
        }
        catch (Exception)
        {
        }
    }


    public static bool Read(string name, bool defaultValue)
    {
        try
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(REPOSITORYBASEKEY);
            if (key != null)
            {
                object o = key.GetValue(name, defaultValue);
                key.Close();
                // Write stores a bool as the text "True" or "False"; on reading, anything whose
                // lower-cased text is not "false" counts as true, so a stored "0" gives true.
                return o.ToString().ToLower() != "false";
            }
        }
        catch (Exception)
        {
        }

        return defaultValue;
    }

    public static void Write(string name, bool value)
    {
        try
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(REPOSITORYBASEKEY);
            if (key != null)
            {
                key.SetValue(name, value);
                key.Close();
            }
        }
        catch (Exception)
        {
        }
    }

    private const string REPOSITORYBASEKEY = @"Software\Dorvivio\ITP/MDK Repository";
}
