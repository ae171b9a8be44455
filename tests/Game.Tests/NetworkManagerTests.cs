/*
 * Tests run the game's NetworkManager against a local HttpListener that answers exactly one
 * request per test. ServeOne waits for that request on a thread-pool task, decodes the posted
 * frame, builds a reply with the returned message, and hands back the decoded request for
 * inspection. Each test registers server 90 on a free loopback port and sends one request. It then
 * pumps PlayerLoop frames until a callback fires or a dialog appears, then removes the server
 * again so the shared NetworkManager instance starts clean for the next test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using TaltaNex.Communion;
using TaltaNex.Resource;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests that share a collection name one after another, which matters because both
/// tests pump the shared PlayerLoop and reuse server key 90 on the NetworkManager singleton.
/// </summary>
[Collection("PlayerLoop")]
public class NetworkManagerTests
{
    // the server reads the two requests sent here (the game's ProtocolHelper maps only their replies)
    class ServerCodes : JRCom_MessageRecognizer
    {
        /// <summary>
        /// Codes other than the two request codes fall through to ProtocolHelper's own mapping, so
        /// the same codec can also serialize the reply.
        /// </summary>
        public Type recognizClassByCode(int code) => code == 121600 ? typeof(LoginGameReq) : code == 121604 ? typeof(GetPlayerInfoReq) : new ProtocolHelper().recognizClassByCode(code);
    }

    // answers one request with the reply that reply(request) makes, code + 100000 and the same firstTransaction
    static Task<JRCom_Message> ServeOne(HttpListener listener, Func<JRCom_Message, object> reply)
    {
        return Task.Run(() =>
        {
            // GetContext blocks until one request arrives, which is why the whole body runs inside
            // Task.Run while the test thread keeps pumping frames.
            HttpListenerContext ctx = listener.GetContext();
            var body = new MemoryStream();
            ctx.Request.InputStream.CopyTo(body);
            byte[] buf = body.ToArray();
            var codec = new JRCom_MessageCodec(new ServerCodes(), JRUserSetConfig.GetDevBuild());
            var req = new JRCom_Message();
            // The head is read from offset 0; the body is taken from byte 28 for head.length minus
            // 28 bytes, so head.length is treated as covering the 28-byte head as well.
            codec.deserializeHead(buf, 0, out req.head);
            codec.deserializeBody(buf, 28, req.head.length - 28, req.head.code, out req.message);

            // For example, a request with code 121600 is answered with code 221600, echoing
            // firstTransaction so the client can match the reply to its pending request.
            var resp = new JRCom_Message { head = new JRCom_MessageHead { version = 1, type = 2, firstTransaction = req.head.firstTransaction, code = req.head.code + 100000 }, message = reply(req) };
            byte[] outBuf = new byte[64 * 1024];
            // serializeMessage fills the 64 KiB buffer passed by ref and returns the number of
            // bytes written, and only those n bytes are sent.
            int n = codec.serializeMessage(resp, ref outBuf);
            ctx.Response.OutputStream.Write(outBuf, 0, n);
            ctx.Response.Close();
            // Returning the decoded request lets the test check what the client actually put on
            // the wire.
            return req;
        });
    }

    static int FreePort()
    {
        // Binding port 0 makes the OS choose an unused port, which is read back and released for
        // the HttpListener.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    [Fact]
    public async Task LoginGameReplyReachesTheCallbackOfItsRequest()
    {
        int port = FreePort();
        using var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task<JRCom_Message> served = ServeOne(listener, r => new LoginGameResp
        {
            errorCode = 3,
            errorMessage = "zone full",
            needCreateRole = 1,
            playerInfo = new PlayerInfo { playerInfoId = 77, nickname = "Ada" },
            choosePlantInfoList = new System.Collections.Generic.List<ChoosePlantInfo> { new ChoosePlantInfo { plantId = 5, plantName = "Pea", plantDesc = "" } },
            guide_id = 12,
            refreshPhysicalIntervalSecond = 300,
            updateTagList = new System.Collections.Generic.List<int>(),
        });

        NetworkManager net = NetworkManager.getInstance();
        // 90 is the key that connectServer, sendRequest and removeServer use below.
        net.addServer(90, 90, "127.0.0.1", port, false);
        net.connectServer(90);
        JRCom_Message got = null;
        bool failed = false;
        // The returned sequence number is later compared with the firstTransaction the server
        // decoded; the first callback stores the reply and the second marks failure.
        long seq = net.sendRequest(90, MessageCodeConfig.LoginGameReq_Code,
            new LoginGameReq { id = 4001, token = "app-token", zoneId = 9, gameId = 2 },
            m => got = m, m => failed = true);

        var clock = Stopwatch.StartNew();
        // Callbacks are delivered only while PlayerLoop frames run, so frames are pumped every 5
        // ms until one callback fires or 20 seconds pass.
        while (got == null && !failed && clock.Elapsed < TimeSpan.FromSeconds(20))
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(5);
        }

        // Checked before awaiting so a server that never got the request fails here instead of
        // hanging.
        Assert.True(served.IsCompletedSuccessfully);
        JRCom_Message seen = await served;
        LoginGameReq sent = (LoginGameReq)seen.message;
        Assert.Equal(seq, seen.head.firstTransaction);
        Assert.Equal((4001, "app-token", 9, (short)2), (sent.id, sent.token, sent.zoneId, sent.gameId));

        // errorCode 3 is still delivered to the success callback, so a nonzero error code does not
        // route a reply to the failure path.
        Assert.NotNull(got);
        Assert.Equal(MessageCodeConfig.LoginGameResp_Code, got.head.code);
        LoginGameResp resp = Assert.IsType<LoginGameResp>(got.message);
        Assert.Equal((3, "zone full"), (resp.errorCode, resp.errorMessage));
        Assert.Equal((byte)1, resp.needCreateRole);
        Assert.Equal((77, "Ada"), (resp.playerInfo.playerInfoId, resp.playerInfo.nickname));
        Assert.Equal("Pea", Assert.Single(resp.choosePlantInfoList).plantName);
        Assert.Equal((short)12, resp.guide_id);
        Assert.Equal((short)300, resp.refreshPhysicalIntervalSecond);
        net.removeServer(90);
    }
    [Fact]
    public async Task ExpiredSessionAsksToLogInAgainInsteadOfAnswering()
    {
        int port = FreePort();
        using var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task<JRCom_Message> served = ServeOne(listener, r => new GetPlayerInfoResp { errorCode = 99, playerInfo = new PlayerInfo(), updateTagList = new System.Collections.Generic.List<int>() });

        NetworkManager net = NetworkManager.getInstance();
        net.addServer(90, 90, "127.0.0.1", port, false);
        net.connectServer(90);
        bool answered = false;
        // Both callbacks set the same flag, so delivery through either path fails the test.
        net.sendRequest(90, MessageCodeConfig.GetPlayerInfoReq_Code, new GetPlayerInfoReq { id = 1, token = "old" }, m => answered = true, m => answered = true);

        var clock = Stopwatch.StartNew();
        // The loop stops once any DialogText object exists in the scene.
        while (UnityEngine.Object.FindObjectOfType(typeof(DialogText)) == null && clock.Elapsed < TimeSpan.FromSeconds(20))
        {
            PlayerLoop.RunFrame();
            Thread.Sleep(5);
        }
        await served;
        // Three more frames give a late callback the chance to run before asserting that none did.
        PlayerLoop.RunFrames(3);

        Assert.False(answered);
        DialogText dialog = (DialogText)UnityEngine.Object.FindObjectOfType(typeof(DialogText));
        Assert.Equal(StringInfo.STR_LOGIN_TIMEOUT, dialog.UI_Context.text);
        net.removeServer(90);
        // Destroy takes effect at the end of a frame, so one frame is run to keep this dialog out
        // of the next test's FindObjectOfType.
        UnityEngine.Object.Destroy(dialog.gameObject);
        PlayerLoop.RunFrame();
    }
}
