/*
 * Round-trips a plant-resource request and two forms of its reply through the message codec. It
 * checks that every field reads back, that the head keeps its transaction and code, and that the
 * encrypted reply's body hides its text. The code map tells the codec which class to build for a
 * code when it reads a body. On the wire a 28-byte head comes first, then the body, and the head's
 * length marks where the body ends.
 */
using System;
using System.Collections.Generic;
using TaltaNex.Communion;
using TaltaNex.Resource;
using Xunit;

namespace Game.Tests
{
	// Maps message codes to classes as a server of the game would (request codes to request classes, replies to replies).
	public class CodeMap : JRCom_MessageRecognizer
	{
		readonly Dictionary<int, Type> m_Types = new Dictionary<int, Type>();
		/// <summary>
		/// Returns the map itself so the three registrations chain. A repeated code replaces the
		/// type stored before.
		/// </summary>
		public CodeMap Add(int code, Type type) { m_Types[code] = type; return this; }
		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for a code that was never added, so
		/// an unregistered code fails instead of giving null.
		/// </summary>
		public Type recognizClassByCode(int messageCode) { return m_Types[messageCode]; }
	}

	// The plant-resource reply with the default [JRCom_Message] (encrypt = true): the same fields under an encrypted body.
	[JRCom_Message]
	public class EncryptedPlantResResp : GetUpdatePlantResResp { }

	public class CodecTests
	{
		public static GetUpdatePlantResReq PlantResRequest()
		{
			GetUpdatePlantResReq req = new GetUpdatePlantResReq();
			req.terminalInfo = new TerminalInfo { hsman = "maker", osVer = "4.4", screenWidth = 1280, screenHeight = 720, networkType = 3, channelId = "ch" };
			req.identify = "com.example.game";
			req.resVer = 7;
			req.missFile = new List<FileVerInfoExt> { new FileVerInfoExt { name = "1203.png", ver = 2, optional = 1 }, new FileVerInfoExt { name = "base.db", ver = 5 } };
			return req;
		}

		public static T PlantResResponse<T>() where T : GetUpdatePlantResResp, new()
		{
			T resp = new T();
			resp.errorMessage = "fine";
			resp.rootUrl = "http://127.0.0.1/res/";
			resp.resVer = 9;
			resp.resLocationInfo = new List<ResLocationInfoExt> {
				new ResLocationInfoExt { commonPath = "icons/", fileVerInfo = new List<FileVerInfoExt> { new FileVerInfoExt { name = "1203.png", ver = 9, optional = 1 } } },
				new ResLocationInfoExt { commonPath = "db/", fileVerInfo = new List<FileVerInfoExt>() } };
			return resp;
		}

		// Writes the message as a connection sends it and reads it back as the other side does.
		static JRCom_Message RoundTrip(JRCom_MessageCodec codec, int code, object body, out byte[] wire)
		{
			JRCom_Message msg = new JRCom_Message { head = new JRCom_MessageHead { version = 1, type = 1, firstTransaction = 42, code = code }, message = body };
			// serializeMessage takes the buffer by ref and returns how many bytes it wrote. Only
			// that prefix is copied out as the wire.
			byte[] buffer = new byte[4096];
			int length = codec.serializeMessage(msg, ref buffer);
			wire = new byte[length];
			Array.Copy(buffer, wire, length);
			JRCom_Message read = new JRCom_Message();
			codec.deserializeHead(wire, 0, out read.head);
			// The body starts after the 28-byte head and runs to the head's length, so that length
			// covers head and body together. The next assertion checks it against the written
			// count.
			codec.deserializeBody(wire, 28, read.head.length - 28, read.head.code, out read.message);
			Assert.Equal(length, read.head.length);
			Assert.Equal(42, read.head.firstTransaction);
			Assert.Equal(code, read.head.code);
			return read;
		}

		static void AssertSameResponse(GetUpdatePlantResResp sent, GetUpdatePlantResResp got)
		{
			Assert.Equal(sent.errorMessage, got.errorMessage);
			Assert.Equal(sent.rootUrl, got.rootUrl);
			Assert.Equal(sent.resVer, got.resVer);
			Assert.Equal(2, got.resLocationInfo.Count);
			Assert.Equal("icons/", got.resLocationInfo[0].commonPath);
			Assert.Equal("1203.png", got.resLocationInfo[0].fileVerInfo[0].name);
			Assert.Equal(9, got.resLocationInfo[0].fileVerInfo[0].ver);
			Assert.Equal(1, got.resLocationInfo[0].fileVerInfo[0].optional);
			Assert.Empty(got.resLocationInfo[1].fileVerInfo);
		}

		[Fact]
		public void RequestAndReplyReadBackEqual_PlainAndEncrypted()
		{
			CodeMap map = new CodeMap().Add(102009, typeof(GetUpdatePlantResReq)).Add(202009, typeof(GetUpdatePlantResResp)).Add(299999, typeof(EncryptedPlantResResp));
			JRCom_MessageCodec codec = new JRCom_MessageCodec(map, true);
			byte[] wire;

			GetUpdatePlantResReq req = (GetUpdatePlantResReq)RoundTrip(codec, 102009, PlantResRequest(), out wire).message;
			Assert.Equal("maker", req.terminalInfo.hsman);
			// hstype was never set on the request, yet it reads back as an empty string, not null.
			Assert.Equal("", req.terminalInfo.hstype);
			Assert.Equal((short)720, req.terminalInfo.screenHeight);
			Assert.Equal((byte)3, req.terminalInfo.networkType);
			Assert.Equal("ch", req.terminalInfo.channelId);
			Assert.Equal("com.example.game", req.identify);
			Assert.Equal(7, req.resVer);
			Assert.Equal(new[] { "1203.png", "base.db" }, req.missFile.ConvertAll(f => f.name));
			// The second file left optional unset, so it comes back as 0.
			Assert.Equal(new[] { 1, 0 }, req.missFile.ConvertAll(f => f.optional));

			GetUpdatePlantResResp plain = PlantResResponse<GetUpdatePlantResResp>();
			AssertSameResponse(plain, (GetUpdatePlantResResp)RoundTrip(codec, 202009, plain, out byte[] plainWire).message);

			EncryptedPlantResResp secret = PlantResResponse<EncryptedPlantResResp>();
			AssertSameResponse(secret, (EncryptedPlantResResp)RoundTrip(codec, 299999, secret, out byte[] secretWire).message);
			// The encrypted body's length is a multiple of 8.
			Assert.Equal(0, (secretWire.Length - 28) % 8);
			// The root URL's text shows up in the plain body but not in the encrypted one,
			// although both went through the same codec.
			Assert.True(secretWire.AsSpan(28).IndexOf("127.0.0.1"u8) < 0, "the body went out unencrypted");
			Assert.True(plainWire.AsSpan(28).IndexOf("127.0.0.1"u8) >= 0);
		}
	}
}
