/*
 * Abstract base for a connection to one server, holding its id, address and port, a connected
 * flag, a codec built from the given recognizer and build flag, and three message queues. Requests
 * are not written to a socket here: sendRequest wraps the payload in a message with a filled head
 * and puts it on the sending queue. Callers take replies and failed messages off the other two
 * queues. Subclasses supply connecting and disconnecting.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

namespace TaltaNex.Communion
{
	public abstract class JRCom_ConnectionBase
	{
		protected int m_ServerId;
		protected string m_ServerAddress;
		protected int m_ServerPort;
		protected bool m_IsConnect;
		protected JRCom_MessageCodec m_MessageCodec;
		protected JRCom_MessageQueue m_SendingMessageQueue;
		protected JRCom_MessageQueue m_RecvMessageQueue;
		protected JRCom_MessageQueue m_FailMessageQueue;

		public JRCom_ConnectionBase(int serverId, string serverAddress, int serverPort,JRCom_MessageRecognizer recognizer,bool isDevBuild)
		{
			m_ServerId = serverId;
			m_ServerAddress = serverAddress;
			m_ServerPort = serverPort;
			// Nothing in this class sets the flag to true; that is left to subclasses.
			m_IsConnect = false;
			m_MessageCodec = new JRCom_MessageCodec(recognizer,isDevBuild);
			m_SendingMessageQueue=new JRCom_MessageQueue();
			m_RecvMessageQueue=new JRCom_MessageQueue();
            m_FailMessageQueue = new JRCom_MessageQueue();
        }


		//---------------
		public String getServerAddress()
		{
			return m_ServerAddress;
		}

		public int getServerPort()
		{
			return m_ServerPort;
		}

		public bool isConnect()
		{
			return m_IsConnect;
		}

		/// <summary>
		/// The head carries version 1, type 1, the message code and the caller's sequence as the
		/// first transaction id, with length left at 0. Always returns true, since it only queues.
		/// </summary>
		public bool sendRequest(int msgCode, object  requestObject,long sequence)
		{
			JRCom_Message msg=new JRCom_Message();
			msg.head=new JRCom_MessageHead();

			msg.head.version=1;
			msg.head.length=0;
			msg.head.firstTransaction=sequence;
			msg.head.secondTransaction=0;
			msg.head.type=1;
			msg.head.reserved=0;
			msg.head.code=msgCode;
			msg.message=requestObject;

		
			m_SendingMessageQueue.enqueueMessage(msg);
			return true;
		}

		public JRCom_Message getOneResponse()
		{
            return m_RecvMessageQueue.dequeueMessage();
		}

        public JRCom_Message getOneFailMessage()
        {
            return m_FailMessageQueue.dequeueMessage();
        }

        /// <summary>
        /// Clears only outgoing messages; queued responses and failures stay.
        /// </summary>
        public void clearMessageQueue()
        {
            m_SendingMessageQueue.clearQueue();
        }

		public abstract bool connectServer();
		public abstract bool disconnectServer();
	};
}
