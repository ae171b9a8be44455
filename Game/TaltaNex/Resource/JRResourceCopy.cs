/*
 * Copies the sdk resource database onto the resource database on a background thread, only when
 * the resource file is missing. Callers poll IsCopySDKResourceEnd until it turns true.
 */
using System;
using UnityEngine;
using System.IO;
using System.Threading;
using TaltaNex.Resource;

namespace TaltaNex.Resource
{
    public class JRResourceCopy
    {
        private static bool bCopySDKResourceEnd = false;

        private static void I_CopySDKResource()
        {
            // Reset first, so a repeated run reads as unfinished until its own copy ends.
            bCopySDKResourceEnd = false;
            try
            {
                string resFile = JRUserSetConfig.GetExtendResPath() + JRDBConfig.RESOURCE_DB_FILENAME;
                string copyResFile = JRUserSetConfig.GetExtendResPath() + JRDBConfig.SDK_RESOURCE_DB_FILENAME;

                FileInfo i_resFile = new FileInfo(resFile);
                if (i_resFile.Exists == false)
                {
                    // An existing resource file is never overwritten.
                    File.Copy(copyResFile, resFile);
                }
            }
            catch (Exception)
            {
            }

            // Set even after an exception is caught, so polling ends whether or not the copy
            // happened.
            bCopySDKResourceEnd = true;
        }

        public static void CopySDKResource()
        {
            Thread i_thread = new Thread(new ThreadStart(JRResourceCopy.I_CopySDKResource));
            i_thread.Start();
        }

        public static bool IsCopySDKResourceEnd()
        {
            return bCopySDKResourceEnd;
        }
    }
}
