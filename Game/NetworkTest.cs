/*
 * Builds a sales-statistics request that carries a terminal description filled with fixed literal
 * values. It registers a server and connects to it, sends the request through the NetworkManager
 * singleton, and logs whatever response comes back.
 */
using UnityEngine;
using TaltaNex.Communion;

public class NetworkTest : MonoBehaviour {
  
	// Use this for initialization
	void Start () 
    {
        // Device, screen, network and channel details placed in the request below.
        TaltaNex.Resource.TerminalInfo tmpTerminalInfo = new TaltaNex.Resource.TerminalInfo();
        {
            tmpTerminalInfo.hsman = "hsman";
            tmpTerminalInfo.hstype = "hstype";
            tmpTerminalInfo.osVer = "osVer";
            tmpTerminalInfo.screenWidth = 1024;
            tmpTerminalInfo.screenHeight = 768;
            tmpTerminalInfo.ramSize = 1024;
            tmpTerminalInfo.imsi = "imsi";
            tmpTerminalInfo.imei = "imei";
            tmpTerminalInfo.smsCenter = "smsCenter";
            tmpTerminalInfo.Lac = 0;
            tmpTerminalInfo.ip = "ip";
            tmpTerminalInfo.networkType = 1;
            tmpTerminalInfo.channelId = "中文中文";
            tmpTerminalInfo.appId = "啊啊啊啊";
            tmpTerminalInfo.reserved1 = "cpuType";
            tmpTerminalInfo.reserved2 = "providersName";
        }
        // Wraps the terminal info together with the request's own string fields.
        GetSaleStatisticsReq tmpGetSaleStatisticsReq = new GetSaleStatisticsReq();
        {
            tmpGetSaleStatisticsReq.terminalInfo = tmpTerminalInfo;
            tmpGetSaleStatisticsReq.mac = "mac";
            tmpGetSaleStatisticsReq.activeTime = "activeTime";
            tmpGetSaleStatisticsReq.reserved1 = "reserved1";
            tmpGetSaleStatisticsReq.reserved2 = "reserved2";
            tmpGetSaleStatisticsReq.reserved3 = "reserved3";
            tmpGetSaleStatisticsReq.reserved4 = "reserved4";
        }



        NetworkManager tmpNetworkManager = NetworkManager.getInstance();
        // The same key, 1, is passed to addServer, connectServer and sendRequest, which ties the
        // request to this server entry.
        tmpNetworkManager.addServer(1, 1, "http://stats.example:8887/macs", 0, true);
        tmpNetworkManager.connectServer(1);
        // The reply arrives later through the delegate rather than from this call.
        NetworkManager.getInstance().sendRequest(1, 114001, tmpGetSaleStatisticsReq, new NetworkManager.ResponseDelegate(onNetworkResponse), null);
	}

    private void onNetworkResponse(JRCom_Message recvData)
    {
        // Writes the received message to the log with string concatenation.
        Debug.Log("recv data :" + recvData);
    }
}
