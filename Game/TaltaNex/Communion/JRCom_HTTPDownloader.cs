/*
 * Downloads a URL to a local file on a background thread, resuming from the existing file's length
 * with an HTTP Range request when overwrite is false. downloadFile resets the shared fields and
 * starts the thread. The caller then polls isDownloading, isDownloadFailed and
 * getDownloadProgress, which read fields the thread writes. The thread clears the downloading flag
 * in its finally block, so polling ends after success or an exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Net;
using System.IO;
using System.Threading;


namespace TaltaNex.Communion
{
	internal class JRCom_HTTPDownloader {
		// Thread used for HTTP COMMUNION
		private Thread m_ConnectionThread;

		// declare variables for Ethread
		private bool      m_IsDownloading;
		private bool      m_IsFailed;
		private String    m_Url;
		private String    m_SavePath;
		private bool      m_Overwrite;
		private float     m_DownloadProgress;

		public void downloadFile(String url, String saveFilePath, bool overwrite) {
						Debug.Log("DownloadFile " + url + " save to:" + saveFilePath + " overwrite:" + overwrite);
						this.m_Url = url;
						this.m_SavePath = saveFilePath;
						this.m_Overwrite = overwrite;		
						this.m_DownloadProgress = 0.0f;
						this.m_IsFailed = false;
						this.m_IsDownloading = true;	
						this.m_ConnectionThread = new Thread(new ThreadStart(this.threadFunction));
						this.m_ConnectionThread.Start();
		}
		
		public bool isDownloading() {
			return m_IsDownloading;
		}
		
		public bool isDownloadFailed() {
			return m_IsFailed;
		}
		
		public float getDownloadProgress() {
			return m_DownloadProgress;
		} 
		
		private void threadFunction() {
			HttpWebRequest request = null;
			byte[] byteBuff = new byte[1024 * 10];
			try {
				Array.Clear(byteBuff, 0, byteBuff.Length);
				request = (HttpWebRequest)WebRequest.Create(m_Url);
				request.Timeout = 15000;
                request.ReadWriteTimeout = 10000;
				
				long fileSize = 0;
				// When resuming with 5000 bytes already on disk, the request asks for bytes from
				// offset 5000 onward.
				if (!m_Overwrite) {
					fileSize = getFileSize(m_SavePath);
				}
				if (fileSize > 0) {
					request.AddRange((int)fileSize);
				}			
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse()) {
					if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.PartialContent) {
						// A 200 reply carries the whole file, so the offset drops to 0 and
						// FileMode.Create truncates the old file.
						if (response.StatusCode == HttpStatusCode.OK) {
							fileSize = 0;
						}
						long responseLength = response.ContentLength;
						using (Stream httpStream = response.GetResponseStream()) {
							using (FileStream fsStream = File.Open(m_SavePath, fileSize > 0 ? FileMode.OpenOrCreate : FileMode.Create)) {
								// The stream starts at 0, so seeking from Current places new bytes
								// right after the existing ones.
								fsStream.Seek(fileSize, SeekOrigin.Current);
								int currentSize = 0;
								int recvSize = 0;
								// ContentLength is -1 when unknown, and then the loop reads until
								// the stream returns no data.
								while (responseLength < 0 || currentSize < responseLength) {
									recvSize = httpStream.Read(byteBuff, 0, byteBuff.Length);
									if (recvSize <= 0) {
										break;
									}
									fsStream.Write(byteBuff, 0, recvSize);
                                    fsStream.Flush();
									currentSize += recvSize;
									if (responseLength > 0) {
										// With 5000 bytes on disk, 15000 remaining and 10240 read,
										// progress is 15240 / 20000 = 0.762.
										m_DownloadProgress = (float)(fileSize + currentSize) / (float)(fileSize + responseLength);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex) {
				Debug.Log("Download fail:" + ex.Message);
				m_IsFailed = true;
			}
			finally {
				if (request != null) 
				{
					request = null;
				}
				byteBuff = null;
				m_IsDownloading = false;
			}
		}
		
		private long getFileSize(String saveFilePath) {
			long fileSize = 0;
			if (File.Exists(saveFilePath)) {
				FileInfo  localFileInfo = new FileInfo(saveFilePath);
				fileSize = localFileInfo.Length;
			}
			return fileSize;
		}
	}
}
