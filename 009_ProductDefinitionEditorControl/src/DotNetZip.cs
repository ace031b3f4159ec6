/*
 * Unpacks a zip archive held in a byte array into a target directory, silently overwriting files
 * already there, and reports the outcome as a bool: any exception while reading or extracting
 * yields false instead of propagating.
 */
using System;using System.IO;using Ionic.Zip;using Ionic.Zlib;

namespace ProductDefinitionEditorControl
{
    public class DotNetZip
    {
        public static bool  ExtractAll(string targetdir, byte[] stream)     
        {            
            try
            {
                ZipFile zip = ZipFile.Read(new MemoryStream(stream));
                if (zip != null)
                {
                    zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zip.ExtractAll(targetdir);
                    return true;
                }
            }
            catch (Exception)
            {
            	return false;
            }            
            return false;
        }
    }
}
