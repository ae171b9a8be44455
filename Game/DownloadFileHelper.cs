/*
 * Downloads one file over HTTP on a background thread. Bytes go into a side file named after the
 * target path plus a temporary suffix. When an earlier attempt for the same URL left bytes behind,
 * the download resumes from that file's length with a Range request. BeginDownloadFile records the
 * URL and path, calls DealTempFile to drop the partial file if the URL differs from the one stored
 * in a companion URL file, then starts DownloadFile on a new thread. DownloadFile writes the
 * response and updates a progress fraction and a state code that callers poll through the getters;
 * it then checks the length and the MD5 set by SetMd5, and on a match renames the temporary file
 * over the target path.
 */
using System;
using System.Net;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System.Threading;


public class DownloadFileHelper
{
    private const int MAX_URL_LENGTH = 1024;
    /// <summary>
    /// Both the size of the single buffer reused for every read of the response stream and the most
    /// bytes asked for in one Read call.
    /// </summary>
    private const int MAX_RECV_BUFFER_SIZE = 512000; //接收读缓冲区长度
    private const int REQUEST_TIMEOUT = 15000;//请求超时15s
    private const int READ_WRITE_TIMEOUT = 10000;//读写超时10s
    /// <summary>
    /// Appended to the save path: this suffix names the file that collects bytes until the download
    /// is verified, and the next one names the file that remembers which URL those bytes came from.
    /// </summary>
    private string TEMP_FILE_EXT = ".temp";//临时文件 后缀
    private string URL_FILE_EXT = ".ul";//URL文件 后缀
    private string m_downloadFileUrl;
    private string m_downloadFileSavePath;

    /// <summary>
    /// Expected hash, compared case-insensitively with the hex MD5 of the finished file; if it is
    /// still empty at the check, an error is logged and the comparison runs anyway.
    /// </summary>
    private string m_fileMd5 = "";
    //下载状态
    public static int DOWNLOAD_SUC  =  0;
    public static int DOWNLOAD_FAILED = 1;
    public static int DOWNLOADING = 2;
    public static int DOWNLOAD_NOT_BEGIN = 3;
    public static int IOS_DOWNLOADING = 4;
    /// <summary>
    /// Written by BeginDownloadFile and by the worker thread, read by GetFileDownloadState; stays
    /// at not-begun until a download is started.
    /// </summary>
    private int mDownloadFileState = DOWNLOAD_NOT_BEGIN;
    /// <summary>
    /// Fraction of bytes held over total expected, set only inside the read loop, so it stays 0
    /// until the first chunk arrives.
    /// </summary>
    private float mFileDownloadedProgress;//下载进度
    public int GetFileDownloadState()
    {
        return mDownloadFileState;
    }
    //填入MD5到自动更新
    public void SetMd5(string md5)
    {
        m_fileMd5 = md5;
    }
    public float GetFileDownloadedProgress()
    {
        return mFileDownloadedProgress;
    }
    //开始下载
    public void BeginDownloadFile(string url,string saveFilePath)
    {
        // Only Android and the Windows editor get a real download; iPhone only sets the iOS state,
        // and any other platform leaves the state untouched.
        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.WindowsEditor)
        {

            mDownloadFileState = DOWNLOADING;
            m_downloadFileUrl = url;
            mFileDownloadedProgress = 0.0f;
            m_downloadFileSavePath = saveFilePath;
            //处理ur地址下载的变化
            DealTempFile(url, saveFilePath);

            // DealTempFile has to finish before the thread starts, because DownloadFile measures
            // the partial file to decide where to resume.
            try
            {
                Thread t = new Thread(DownloadFile);
                t.Start();
                }
            catch (Exception e)
            {
                // Only a failure to create or start the thread lands here; errors during the
                // download are caught inside DownloadFile.
                mDownloadFileState = DOWNLOAD_FAILED;
                Debug.LogError(e.Message);
                }
            }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mDownloadFileState = IOS_DOWNLOADING;

                return;
            }
    }

    //得到已经下载的文件大小
    private long GetFileDownLoadedLen(string saveFilePath)
    {
        // Returns 0 when no partial file exists, which makes DownloadFile request the whole file.
        string saveFileTempPath = saveFilePath + TEMP_FILE_EXT;
        long tempFileLen = 0;
        if (File.Exists(saveFileTempPath))
        {
            FileStream fs = File.OpenRead(saveFileTempPath);
            tempFileLen = fs.Length;
            fs.Close();

            }
        else
        {
            tempFileLen = 0;
            }
        return tempFileLen;
    }



     //获得文件的md5
      private string GetMd5Hash(string pathName)
    {
        string strResult = "";
        string strHashData = "";
        byte[] arrbytHashValue;

        FileStream oFileStream = null;

        MD5CryptoServiceProvider oMD5Hasher = new MD5CryptoServiceProvider();
        try
        {
        oFileStream = System.IO.File.OpenRead(pathName);
        arrbytHashValue = oMD5Hasher.ComputeHash(oFileStream);
        oFileStream.Close();
        // BitConverter gives pairs like 0A-1B; stripping the dashes leaves uppercase hex such as
        // 0A1B, the form compared against m_fileMd5.
        strHashData = System.BitConverter.ToString(arrbytHashValue);
        strHashData = strHashData.Replace("-", "");
        strResult = strHashData;
        arrbytHashValue = null;
            }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            }
        // On a read or hash error the message is logged and an empty string is returned.
        return strResult;
    }

    private void DownloadFile()
    {
        // Total size of the complete file, worked out at the first chunk as response length plus
        // bytes already on disk.
        int allLen = 0;  //可以下载的文件总大小
        long tempFileLen = GetFileDownLoadedLen(m_downloadFileSavePath);//获得已经下载的文件长度
        WebResponse webResponse = null;
        FileStream fileStream = null;
        try
        {
            //建立远程连接
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(m_downloadFileUrl);
            httpRequest.Timeout = REQUEST_TIMEOUT;
            httpRequest.ReadWriteTimeout = READ_WRITE_TIMEOUT;
            Debug.Log("###################tempFileLen" + tempFileLen);
            // Resume: ask the server only for bytes from the saved length onward; with nothing
            // saved no Range header is sent.
            if (tempFileLen > 0)
            {
                httpRequest.AddRange((int)tempFileLen);//设置Range值
                }

            //建立资源下载流
            webResponse = httpRequest.GetResponse();
            Stream stHttpSource = webResponse.GetResponseStream();
            byte[] oBytes = new byte[MAX_RECV_BUFFER_SIZE];

            //建立输出流
            string saveFileTempPath = m_downloadFileSavePath + TEMP_FILE_EXT;
            if (File.Exists(saveFileTempPath))
            {
                fileStream = File.OpenWrite(saveFileTempPath);
                // OpenWrite starts at position 0, so seeking forward by the saved length puts the
                // write position at the end of the existing bytes.
                fileStream.Seek(tempFileLen, SeekOrigin.Current);//跳过已经下载的部分
                }
            else
            {
                fileStream = new FileStream(saveFileTempPath, FileMode.Create);
                tempFileLen = 0;
                }

            //rsponse.StatusCode==HttpStatusCode.PartialContent 表示文件续传
            //StatusCode==HttpStatusCode.OK          表示文件从头下载
            HttpWebResponse rsponse = (HttpWebResponse)webResponse;
            // Any other status is turned into an exception so the shared catch block records the
            // failure.
            if (rsponse.StatusCode != HttpStatusCode.OK && rsponse.StatusCode != HttpStatusCode.PartialContent)
            {
                mDownloadFileState = DOWNLOAD_FAILED;
                throw new Exception();
                }
            // A server that ignores the range sends the whole file, which replaces the saved part.
            if (rsponse.StatusCode == HttpStatusCode.OK)
            {
                fileStream.SetLength(0);
                tempFileLen = 0;
            }

            {
                //读取数据
                int currentReadSize = 0;
                currentReadSize = stHttpSource.Read(oBytes, 0, MAX_RECV_BUFFER_SIZE);
                while (currentReadSize > 0)
                {
                    //计算文件总长度
                    if (allLen == 0)
                    {
                        // Example: 300 bytes saved and a partial response with ContentLength 700
                        // gives allLen 1000; a first chunk of 200 raises tempFileLen to 500 and
                        // progress to 0.5.
                        allLen = (int)webResponse.ContentLength + (int)tempFileLen;
                        }
                    //已经保存下载的文件长度
                    tempFileLen += currentReadSize;
                    fileStream.Write(oBytes, 0, currentReadSize);
                    mFileDownloadedProgress = ((float)tempFileLen / (float)allLen);
                    currentReadSize = stHttpSource.Read(oBytes, 0, MAX_RECV_BUFFER_SIZE);
                    }
                fileStream.Close();
                fileStream = null;
                // A stream that ends short of the expected total counts as failed and the partial
                // file is removed, so the next attempt starts from zero.
                if (tempFileLen != allLen)
                {
                    mDownloadFileState = DOWNLOAD_FAILED;
                    //下载失败删除不全的文件
                    if (File.Exists(saveFileTempPath))
                    {
                        File.Delete(saveFileTempPath);
                        }
                    }
                else
                {

                    string fileMd5 = GetMd5Hash(saveFileTempPath);
                    Debug.Log(fileMd5 + "==" + m_fileMd5);
                    if (m_fileMd5 == "")
                    {
                        Debug.LogError("#########Error:you not set md5");
                        }
                    //判断文件的MD5值 
                    if (fileMd5.ToUpper() != m_fileMd5.ToUpper())
                    {

                        //下载失败删除不全的文件
                        if (File.Exists(saveFileTempPath))
                        {
                            File.Delete(saveFileTempPath);
                            }
                        //判断失败 表示文件没下载成功
                        mDownloadFileState = DOWNLOAD_FAILED;
                        }
                    else
                    {
                        // The target is deleted first so MoveTo can take its name; the state
                        // becomes successful only after the rename.
                        string tarFile = m_downloadFileSavePath;
                        if (File.Exists(tarFile))
                        {
                            File.Delete(tarFile);
                            }
                        //将下载的临时文件重命名为正式的文件名
                        FileInfo fi = new FileInfo(m_downloadFileSavePath + TEMP_FILE_EXT);
                        fi.MoveTo(tarFile);
                        mDownloadFileState = DOWNLOAD_SUC;
                        }
                    }
                stHttpSource.Close();
                }
            }
        catch (Exception e)
        {
            // Errors such as timeouts or a dropped connection leave whatever partial file was
            // written, so a later call with the same URL resumes from it.
            Debug.Log(e.Message);
            mDownloadFileState = DOWNLOAD_FAILED;
            }
        finally
        {
            // fileStream is set to null after the normal close, so this only closes a stream left
            // open by an exception.
            if (null != fileStream)
                fileStream.Close();
            if (null != webResponse)
                webResponse.Close();
            }
        }

    //得到上一次的url
    private string GetLastUpdateUrl(string saveFilePath)
    {
        // Reads at most MAX_URL_LENGTH bytes of the stored URL and decodes only the bytes read,
        // with the same encoding SaveURLFile used; with no stored file it returns an empty string,
        // so a first download with a non-empty URL counts as a change.
        string saveUrlFilePath = saveFilePath + URL_FILE_EXT;
        if (File.Exists(saveUrlFilePath))
        {
            byte[] bstrArray = new byte[MAX_URL_LENGTH];
            for (int p = 0; p < MAX_URL_LENGTH; p++)
            {
                bstrArray[p] = 0;
                }
            FileStream fileStream = File.OpenRead(saveUrlFilePath);
            int readLen = fileStream.Read(bstrArray, 0, MAX_URL_LENGTH);
            fileStream.Close();
            return Encoding.Default.GetString(bstrArray, 0, readLen);
            }
        return "";
        }

    //删除临时文件
    private void DeleteTempFile(string saveFilePath)
    {
        string saveFileTempPath = saveFilePath + TEMP_FILE_EXT;
        //先删除已经存在的临时文件
        if (File.Exists(saveFileTempPath))
        {
            File.Delete(saveFileTempPath);
            }
        }

    //保存url
    private void SaveURLFile(string url, string saveFilePath)
    {
        // Replaces the whole URL file with the URL's bytes in the default encoding, matching what
        // GetLastUpdateUrl decodes.
        string saveUrlFilePath = saveFilePath + URL_FILE_EXT;
        if (File.Exists(saveUrlFilePath))
        {
            File.Delete(saveUrlFilePath);
            }
        FileStream fileStream = new FileStream(saveUrlFilePath, FileMode.Create);
        byte[] bstrArray = Encoding.Default.GetBytes(url);
        fileStream.Write(bstrArray, 0, bstrArray.Length);
        fileStream.Close();
        return;
        }


    //处理临时文件，判断下载url是否发生变化，若变化则将下载的临时文件清楚
    //还未处理文件md5校验与当前下载的md5不匹配而导致的文件破损问题
    private void DealTempFile(string url, string saveFilePath)
    {
        /*
         * 上次保存的url与当前下载的文件相同，则文件续传
         * 否则清空文件重新下载
         * */
        string tempUrl = GetLastUpdateUrl(saveFilePath);
        // Same URL keeps the partial file for resuming; a different or missing URL drops the
        // partial file and records the new URL, while the target file itself is not touched here.
        if (url != tempUrl)
        {//清除临时文件
            DeleteTempFile(saveFilePath);
            //保存最新的url
            SaveURLFile(url, saveFilePath);

            }
        }

    }
