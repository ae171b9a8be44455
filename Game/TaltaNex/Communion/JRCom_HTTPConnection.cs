/*
 * Each connect starts one background thread that takes queued messages one at a time. It posts
 * each message as the body of an HTTP POST and decodes the reply's head and body into the receive
 * queue. A send that throws is queued again while the message's class has autoRetry and retries
 * remain; otherwise the message is marked failed and put on the fail queue.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

namespace TaltaNex.Communion
{
	/// <summary>
	/// Sends each queued request as one HTTP POST from its own thread; the reply's bytes hold the
	/// response message. A failed send is queued again while the message class allows autoRetry.
	/// </summary>
	public class JRCom_HTTPConnection : JRCom_ConnectionBase
	{
		/// <summary>
		/// A message starting at retryCount 0 is sent up to four times: three resends, then
		/// failure.
		/// </summary>
		private const int MAX_RETRY_COUNT = 3;
		/// <summary>
		/// The body starts after this many bytes, and head.length counts the whole reply. For
		/// example, a length of 128 gives a 100-byte body at offset 28.
		/// </summary>
		private const int HEAD_LENGTH = 28;

		// Thread used for HTTP COMMUNION
		private Thread m_ConnectionThread;

		public JRCom_HTTPConnection(int serverId, string serverAddress, int serverPort, JRCom_MessageRecognizer recognizer, bool isDevBuild)
			: base(serverId, serverAddress, serverPort, recognizer, isDevBuild)
		{
		}

		public override bool connectServer()
		{
			// A second call while connected starts no further thread.
			if (!m_IsConnect)
			{
				m_IsConnect = true;
				m_ConnectionThread = new Thread(new ThreadStart(this.threadFunction));
				m_ConnectionThread.IsBackground = true;
				m_ConnectionThread.Start();
			}
			return true;
		}

		public override bool disconnectServer()
		{
			// This only clears the flag; the thread ends once its current post finishes or times
			// out.
			m_IsConnect = false;
			return true;
		}

		private void threadFunction()
		{
			byte[] sendBuffer = new byte[1024 * 64];
			while (m_IsConnect)
			{
				JRCom_Message msg = m_SendingMessageQueue.dequeueMessage();
				if (msg == null)
				{
					// While the queue is empty, it is polled every 10 ms.
					Thread.Sleep(10);
					continue;
				}
				try
				{
					m_RecvMessageQueue.enqueueMessage(post(msg, sendBuffer));
				}
				catch (Exception ex)
				{
					Debug.Log("send message " + msg.head.code + " fail:" + ex.Message);
					JRCom_MessageAttribute attrib = (JRCom_MessageAttribute)Attribute.GetCustomAttribute(msg.message.GetType(), typeof(JRCom_MessageAttribute));
					if (attrib != null && attrib.autoRetry && msg.retryCount < MAX_RETRY_COUNT)
					{
						msg.retryCount++;
						m_SendingMessageQueue.enqueueMessage(msg);
					}
					else
					{
						msg.success = false;
						m_FailMessageQueue.enqueueMessage(msg);
					}
				}
			}
		}

		private JRCom_Message post(JRCom_Message msg, byte[] sendBuffer)
		{
			int length = m_MessageCodec.serializeMessage(msg, ref sendBuffer);
			// An address may also be given as a whole URL (with port 0).
			string url = m_ServerAddress.StartsWith("http://") ? m_ServerAddress : "http://" + m_ServerAddress + ":" + m_ServerPort + "/";
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "POST";
			request.ContentType = "application/octet-stream";
			// 15 seconds are allowed for getting the request stream and the response, and 10
			// seconds for each read or write of their streams.
			request.Timeout = 15000;
			request.ReadWriteTimeout = 10000;
			using (Stream requestStream = request.GetRequestStream())
			{
				requestStream.Write(sendBuffer, 0, length);
			}

			byte[] recvBuffer;
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (MemoryStream memoryStream = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(memoryStream);
				recvBuffer = memoryStream.ToArray();
			}

			JRCom_Message reply = new JRCom_Message();
			m_MessageCodec.deserializeHead(recvBuffer, 0, out reply.head);
			m_MessageCodec.deserializeBody(recvBuffer, HEAD_LENGTH, reply.head.length - HEAD_LENGTH, reply.head.code, out reply.message);
			reply.success = true;
			return reply;
		}
	}
}
