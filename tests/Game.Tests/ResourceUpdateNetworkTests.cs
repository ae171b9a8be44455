/*
 * Tests the resource-update network path against a real HTTP listener on loopback.
 * LoopbackResourceServer decodes each POST with JRCom_MessageCodec, records the request and
 * answers with a serialized reply or HTTP 500. Each test points the resource server tag at that
 * listener through ManagerOn, sends one request and pumps frames with RunFramesUntil until a
 * callback fires. The constructor records the tag's address and port after platform and
 * JRResourceUpdate setup. Dispose registers and connects them again, so the manager is left aimed
 * where it was found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TaltaNex.Communion;
using TaltaNex.Resource;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// A loopback stand-in of the resource server: it reads each POSTed request with the game's codec and answers
	// with answer(request), or with HTTP 500 while failFirst requests remain.
	public sealed class LoopbackResourceServer : IDisposable
	{
		/// <summary>
		/// Set once from FreePort before the listener prefix is built from it.
		/// </summary>
		public readonly int Port;
		/// <summary>
		/// Counts every request read, including those answered with 500. The serving thread
		/// increments it with Interlocked while the test reads it.
		/// </summary>
		public int Requests;
		/// <summary>
		/// Requests still to refuse with HTTP 500. The serving thread counts it down; the test sets
		/// it just after construction.
		/// </summary>
		public int FailFirst;
		public GetUpdatePlantResReq LastRequest;
		readonly HttpListener m_Listener = new HttpListener();
		readonly Func<GetUpdatePlantResReq, GetUpdatePlantResResp> m_Answer;
		/// <summary>
		/// Maps code 102009 to GetUpdatePlantResReq so request bodies decode to that type.
		/// </summary>
		readonly JRCom_MessageCodec m_Codec = new JRCom_MessageCodec(new CodeMap().Add(102009, typeof(GetUpdatePlantResReq)), false);

		public LoopbackResourceServer(Func<GetUpdatePlantResReq, GetUpdatePlantResResp> answer)
		{
			m_Answer = answer;
			Port = FreePort();
			m_Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			m_Listener.Start();
			// A background thread, so a thread blocked in GetContext does not keep the test
			// process alive.
			new Thread(Serve) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Binding port 0 lets the OS choose a free loopback port, which is read and released. The
		/// no-listener test also uses it as a port nothing serves.
		/// </summary>
		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		void Serve()
		{
			while (m_Listener.IsListening)
			{
				HttpListenerContext context;
				// GetContext throws once Dispose closes the listener, and that ends the thread.
				try { context = m_Listener.GetContext(); } catch (Exception) { return; }
				MemoryStream body = new MemoryStream();
				context.Request.InputStream.CopyTo(body);
				byte[] bytes = body.ToArray();
				Interlocked.Increment(ref Requests);
				// The body is read and counted before this check, so refused requests still raise
				// Requests: FailFirst 2 gives 3 requests for one reply.
				if (FailFirst > 0)
				{
					FailFirst--;
					context.Response.StatusCode = 500;
					context.Response.Close();
					continue;
				}
				try
				{
					JRCom_MessageHead head;
					object request;
					m_Codec.deserializeHead(bytes, 0, out head);
					// The head takes the first 28 bytes and head.length spans the whole message,
					// so the body is head.length - 28 bytes from offset 28.
					m_Codec.deserializeBody(bytes, 28, head.length - 28, head.code, out request);
					LastRequest = (GetUpdatePlantResReq)request;
					// Echoing the request's firstTransaction is what lets the client match the
					// reply to its sender. Code 202009 is the code the first test expects as
					// GetUpdatePlantResResp_Code.
					JRCom_Message reply = new JRCom_Message { head = new JRCom_MessageHead { version = 1, type = 2, firstTransaction = head.firstTransaction, code = 202009 }, message = m_Answer(LastRequest) };
					byte[] buffer = new byte[4096];
					// serializeMessage writes into the 4096-byte buffer and returns the byte
					// count, and only those bytes are sent.
					int length = m_Codec.serializeMessage(reply, ref buffer);
					context.Response.OutputStream.Write(buffer, 0, length);
				}
				catch (Exception)
				{
					// Any decode, cast or encode error answers 500 instead of ending the serving
					// loop.
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		public void Dispose() { m_Listener.Close(); }
	}

	public class ResourceUpdateNetworkTests : IDisposable
	{
		// the resource server these tests point elsewhere is put back for the tests that follow
		readonly string m_Address;
		readonly int m_Port;

		// as the program does, the platform settings (the dev-build flag) come before the resource update adds its server
		public ResourceUpdateNetworkTests()
		{
			PlatformFunction.getInstance().Init();
			JRResourceUpdate.getInstance();
			// Read in the constructor, before any test calls ManagerOn and replaces the tag's
			// server.
			m_Address = ResourceUpdateNetworkManager.getInstance().getServerAddressByTag(JRNetConfig.RESOURCE_SERVER_TAG);
			m_Port = ResourceUpdateNetworkManager.getInstance().getServerPortByTag(JRNetConfig.RESOURCE_SERVER_TAG);
		}

		public void Dispose()
		{
			ResourceUpdateNetworkManager.getInstance().addServer(JRNetConfig.RESOURCE_SERVER_TAG, JRNetConfig.RESOURCE_SERVER_ID, m_Address, m_Port, false);
			ResourceUpdateNetworkManager.getInstance().connectServer(JRNetConfig.RESOURCE_SERVER_TAG);
		}

		// Runs frames (real time passes between them, for the connection's thread) until done or 10 s.
		static bool RunFramesUntil(Func<bool> done)
		{
			Stopwatch clock = Stopwatch.StartNew();
			// done is checked once more after the loop, so a reply that lands during the last
			// sleep still passes.
			while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10))
			{
				PlayerLoop.RunFrame();
				Thread.Sleep(5);
			}
			return done();
		}

		// The resource server tag points at the given loopback port (after the update's own InitNetWork has run).
		static ResourceUpdateNetworkManager ManagerOn(int port)
		{
			JRResourceUpdate.getInstance();
			ResourceUpdateNetworkManager manager = ResourceUpdateNetworkManager.getInstance();
			manager.addServer(JRNetConfig.RESOURCE_SERVER_TAG, JRNetConfig.RESOURCE_SERVER_ID, "127.0.0.1", port, false);
			manager.connectServer(JRNetConfig.RESOURCE_SERVER_TAG);
			return manager;
		}

		[Fact]
		public void PlantResRequestGetsDecodedReply()
		{
			using (LoopbackResourceServer server = new LoopbackResourceServer(req => CodecTests.PlantResResponse<GetUpdatePlantResResp>()))
			{
				ResourceUpdateNetworkManager manager = ManagerOn(server.Port);
				JRCom_Message reply = null;
				long sequence = manager.sendRequest(JRNetConfig.RESOURCE_SERVER_TAG, JRMessageCodeConfig.GetUpdatePlantResReq_Code, CodecTests.PlantResRequest(),
					msg => reply = msg, msg => Assert.Fail("send failed"));

				Assert.True(RunFramesUntil(() => reply != null), "no reply reached the callback");
				Assert.Equal(JRMessageCodeConfig.GetUpdatePlantResResp_Code, reply.head.code);
				// The reply's firstTransaction must equal the sequence sendRequest returned, which
				// proves the echo round trip.
				Assert.Equal(sequence, reply.head.firstTransaction);
				GetUpdatePlantResResp resp = Assert.IsType<GetUpdatePlantResResp>(reply.message);
				Assert.Equal("http://127.0.0.1/res/", resp.rootUrl);
				Assert.Equal("1203.png", resp.resLocationInfo[0].fileVerInfo[0].name);
				Assert.Equal("com.example.game", server.LastRequest.identify);
				// The server side decoded the request the client encoded: its identify and both
				// missing-file entries.
				Assert.Equal(2, server.LastRequest.missFile.Count);
			}
		}

		[Fact]
		public void SendWithNothingListeningHandsTheFailureToItsSender()
		{
			bool answered = false;
			JRCom_Message failed = null;
			// No listener is on the FreePort port, so the connection fails and only the failure
			// callback may fire.
			ManagerOn(LoopbackResourceServer.FreePort()).sendRequest(JRNetConfig.RESOURCE_SERVER_TAG,
				JRMessageCodeConfig.GetUpdatePlantResReq_Code, CodecTests.PlantResRequest(), msg => answered = true, msg => failed = msg);
			Assert.True(RunFramesUntil(() => failed != null), "the sender never heard of the failure");
			Assert.False(answered);
		}

		[Fact]
		public void FailedSendIsRetriedAndItsReplyStillArrives()
		{
			using (LoopbackResourceServer server = new LoopbackResourceServer(req => CodecTests.PlantResResponse<GetUpdatePlantResResp>()))
			{
				// Two refusals and then a reply; the count of 3 shows the manager resent the
				// request twice.
				server.FailFirst = 2;
				JRCom_Message reply = null;
				ManagerOn(server.Port).sendRequest(JRNetConfig.RESOURCE_SERVER_TAG, JRMessageCodeConfig.GetUpdatePlantResReq_Code, CodecTests.PlantResRequest(), msg => reply = msg, null);
				Assert.True(RunFramesUntil(() => reply != null), "no reply after the retries");
				Assert.Equal(3, server.Requests);
			}
		}

		[Fact]
		public void ExpiredSessionReplyEndsTheUpdateForReloginInsteadOfAnswering()
		{
			// The reply carries ERROR_CODE_TOKEN_EXPIRE, with an empty resLocationInfo list.
			GetUpdatePlantResResp expired = new GetUpdatePlantResResp { errorCode = JRNetConfig.ERROR_CODE_TOKEN_EXPIRE, resLocationInfo = new List<ResLocationInfoExt>() };
			using (LoopbackResourceServer server = new LoopbackResourceServer(req => expired))
			{
				// the resource update or, when none runs, the APK update is ended
				int apkCode = -1;
				JRApkUpdate.APKUpdateEnd onApkEnd = (resCode, message) => apkCode = resCode;
				JRApkUpdate.getInstance().m_APKUpdateEnd += onApkEnd;
				bool answered = false;
				int code = -1;
				JRResourceUpdate.UpdateEnd onEnd = (resCode, message) => code = resCode;
				JRResourceUpdate.getInstance().m_updateEnd += onEnd;
				try
				{
					ManagerOn(server.Port).sendRequest(JRNetConfig.RESOURCE_SERVER_TAG, JRMessageCodeConfig.GetUpdatePlantResReq_Code,
						CodecTests.PlantResRequest(), msg => answered = true, null);
					// Both codes start at -1, so Math.Max differs from -1 once either handler
					// receives a code above it.
					Assert.True(RunFramesUntil(() => Math.Max(code, apkCode) != -1), "no update was ended");
				}
				finally
				{
					// The handlers are removed in finally because both singletons outlive this
					// test.
					JRResourceUpdate.getInstance().m_updateEnd -= onEnd;
					JRApkUpdate.getInstance().m_APKUpdateEnd -= onApkEnd;
				}
				Assert.Equal(JRNetConfig.RES_UPDATE_RELOGIN, Math.Max(code, apkCode));
				Assert.False(answered);
			}
		}
	}
}
