using System;
using System.Collections.Generic;

namespace TaltaNex.Communion
{
	/// <summary>
	/// First-in first-out queue of messages, shared by the game's thread and a connection's thread.
	/// </summary>
	public class JRCom_MessageQueue
	{
		private Queue<JRCom_Message> m_Queue = new Queue<JRCom_Message>();

		public void enqueueMessage(JRCom_Message msg)
		{
			lock (m_Queue)
			{
				m_Queue.Enqueue(msg);
			}
		}

		/// <summary>
		/// Returns null when the queue is empty.
		/// </summary>
		public JRCom_Message dequeueMessage()
		{
			lock (m_Queue)
			{
				return m_Queue.Count > 0 ? m_Queue.Dequeue() : null;
			}
		}

		public void clearQueue()
		{
			lock (m_Queue)
			{
				m_Queue.Clear();
			}
		}
	}
}
