// Stand-in for the game's lobby (connect), game, PvP, pay and resource servers: one HTTP process on this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using LitJson;
using TaltaNex.Communion;

/// <summary>
/// Usage: GameServer [DATA_FOLDER] [PORT ...] [--release]
/// A POST carries one message as JRCom_MessageCodec writes it (28-byte head, then the body); the answer is the paired
/// reply, its body read from DATA_FOLDER/REPLYCODE.json. A GET serves the file under DATA_FOLDER (resource downloads).
/// Without ports it listens on the connect server's (8011 dev, 8010 release, UIChooseServer), the resource server's
/// (6667 dev, 6020 release, JRCommonFunc) and every port that DATA_FOLDER/298001.json (the zone list) names.
/// The body key is the dev key unless --release is given, as the client's dev-build flag picks it.
/// </summary>
public static class ServersStandIn
{
    public static void Main(string[] args)
    {
        string data = Path.Combine(AppContext.BaseDirectory, "data");
        bool devBuild = true;
        List<int> ports = new List<int>();
        foreach (string arg in args)
        {
            int port;
            if (int.TryParse(arg, out port)) ports.Add(port);
            else if (arg == "--release") devBuild = false;
            else data = arg;
        }
        if (ports.Count == 0)
        {
            ports.AddRange(new int[] { 8011, 8010, 6667, 6020 });
            string zones = Path.Combine(data, "298001.json");
            if (File.Exists(zones))
            {
                foreach (JsonData zone in JsonMapper.ToObject(File.ReadAllText(zones))["zoneServerList"])
                    foreach (JsonData server in zone["gameServerList"])
                        if (!ports.Contains((int)server["port"])) ports.Add((int)server["port"]);
            }
        }

        JRCom_MessageCodec codec = new JRCom_MessageCodec(new Recognizer(), devBuild);
        HttpListener listener = null;
        // any host name: the server names the code uses reach it through /etc/hosts, or through a proxy setting;
        // a connection that arrives while the listener starts can fail the start (ArgumentNullException) and leave its
        // socket bound until it is finalized: start again once it is
        for (int tries = 1; listener == null; tries++)
        {
            listener = new HttpListener();
            foreach (int port in ports) listener.Prefixes.Add("http://*:" + port + "/");
            try { listener.Start(); }
            catch (ArgumentNullException) when (tries < 10) { listener = null; GC.Collect(); GC.WaitForPendingFinalizers(); }
        }
        Console.WriteLine("listening on ports " + string.Join(", ", ports) + (devBuild ? ", dev key" : ", release key") + ", data " + data);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string line = context.Request.Url.Port + " " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath;
            try
            {
                line = context.Request.HttpMethod == "POST" ? Answer(context, codec, data) : Serve(context, data, line);
            }
            catch (Exception e)
            {
                line += " failed: " + e.Message;
                context.Response.StatusCode = 500;
            }
            Console.WriteLine(line);
            context.Response.Close();
        }
    }

    /// <summary>The reply code paired with a request code (JRMessageCodeConfig: the mod update pair breaks the rule).</summary>
    public static int ReplyCode(int requestCode)
    {
        return requestCode == JRMessageCodeConfig.GetUpdateModReq_Code ? JRMessageCodeConfig.GetUpdateModResp_Code : requestCode + 100000;
    }

    private static string Answer(HttpListenerContext context, JRCom_MessageCodec codec, string data)
    {
        MemoryStream stream = new MemoryStream();
        context.Request.InputStream.CopyTo(stream);
        byte[] request = stream.ToArray();
        JRCom_MessageHead head;
        codec.deserializeHead(request, 0, out head);
        string line = context.Request.Url.Port + " " + head.code + " ";
        try
        {
            object body;
            codec.deserializeBody(request, 28, head.length - 28, head.code, out body);
            line += body.GetType().Name + " " + JsonMapper.ToJson(body);
        }
        catch (Exception e)
        {
            line += "(body not read: " + e.Message.Split('\n')[0] + ")";
        }
        Console.WriteLine(line);

        head.code = ReplyCode(head.code);
        Type replyType = new Recognizer().recognizClassByCode(head.code);
        string file = Path.Combine(data, head.code + ".json");
        object reply = File.Exists(file) ? JsonMapper.ToObject(File.ReadAllText(file), replyType) : Activator.CreateInstance(replyType);
        JRCom_Message message = new JRCom_Message();
        message.head = head;
        message.message = Fill(reply);
        byte[] buffer = new byte[1 << 22];
        int length = codec.serializeMessage(message, ref buffer);
        context.Response.ContentType = "application/octet-stream";
        context.Response.ContentLength64 = length;
        context.Response.OutputStream.Write(buffer, 0, length);
        return "  -> " + head.code + " " + replyType.Name + (File.Exists(file) ? " from " + head.code + ".json" : " (no file: empty)");
    }

    private static string Serve(HttpListenerContext context, string data, string line)
    {
        string path = Path.Combine(data, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
        if (!File.Exists(path))
        {
            context.Response.StatusCode = 404;
            return line + " -> 404";
        }
        byte[] bytes = File.ReadAllBytes(path);
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        return line + " -> " + bytes.Length + " bytes";
    }

    /// <summary>
    /// Gives each wire field that the JSON left out an empty value where the codec can't write null: a list gets an
    /// empty list, a nested class a blank one, a string "", a fixed byte array zeros.
    /// </summary>
    private static object Fill(object obj)
    {
        foreach (FieldInfo field in obj.GetType().GetFields())
        {
            object[] attributes = field.GetCustomAttributes(typeof(JRCom_FieldAttribute), true);
            if (attributes.Length == 0) continue;
            object value = field.GetValue(obj);
            if (field.FieldType == typeof(string))
            {
                if (value == null) field.SetValue(obj, "");
            }
            else if (field.FieldType == typeof(byte[]))
            {
                if (value == null) field.SetValue(obj, new byte[((JRCom_FieldAttribute)attributes[0]).fieldLength]);
            }
            else if (field.FieldType.IsClass)
            {
                if (value == null) field.SetValue(obj, value = Activator.CreateInstance(field.FieldType));
                if (value is IList) foreach (object item in (IList)value) Fill(item);
                else Fill(value);
            }
        }
        return obj;
    }
}

/// <summary>
/// The game's two recognizers (global ProtocolHelper, TaltaNex.Resource.ProtocolHelper). A request code that neither
/// lists is read as the class named after its reply's class (GetZoneServerResp -> GetZoneServerReq).
/// </summary>
public class Recognizer : JRCom_MessageRecognizer
{
    private JRCom_MessageRecognizer[] m_Helpers = { new ProtocolHelper(), new TaltaNex.Resource.ProtocolHelper() };

    public Type recognizClassByCode(int messageCode)
    {
        foreach (JRCom_MessageRecognizer helper in m_Helpers)
        {
            try { return helper.recognizClassByCode(messageCode); }
            catch (Exception) { }
        }
        Type reply = messageCode < 200000 ? recognizClassByCode(ServersStandIn.ReplyCode(messageCode)) : null;
        Type request = reply != null && reply.Name.EndsWith("Resp") ? reply.Assembly.GetType(reply.FullName.Substring(0, reply.FullName.Length - 4) + "Req") : null;
        if (request == null) throw new Exception("no message class for code " + messageCode);
        return request;
    }
}
