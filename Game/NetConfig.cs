/*
 * Holds compile-time network settings: host and port pairs for development and release builds, and
 * a matching tag and ID for each server.
 */
using System;

public class NetConfig
{
    public const int ERROR_CODE_SUCCESS = 0;
    public const int ERROR_CODE_TOKEN_EXPIRE = 99;

    //网关服务器
    public const String LOBBY_SERVER_DEV = "dev.gameservice.example";
	/// <summary>
	/// Ports are declared as short, so any value above 32767 would not compile here.
	/// </summary>
	public const short LOBBY_SERVER_PORT_DEV = 8011;
    public const String LOBBY_SERVER_RELEASE = "dns.gamegateway.example";
    public const short LOBBY_SERVER_PORT_RELEASE = 8010;
    /// <summary>
    /// In every pair below, the tag and the ID have the same value.
    /// </summary>
    public const int LOBBY_SERVER_TAG = 0;
    public const int LOBBY_SERVER_ID = 0;
    public const int GAME_SERVER_TAG = 20;
    public const int GAME_SERVER_ID = 20;
    public const int PVP_SERVER_TAG = 21;
    public const int PVP_SERVER_ID = 21;
    public const int PAY_SERVER_TAG = 10;
    public const int PAY_SERVER_ID = 10;
    public const int CHAT_SERVER_TAG = 11;
    public const int CHAT_SERVER_ID = 11;

    public const String RESOURCE_SERVER_DEV = "dev.gameservice.example";
	public const short RESOURCE_SERVER_PORT_DEV = 6667;
    public const String RESOURCE_SERVER_RELEASE = "download.gameresources.example";
    public const short RESOURCE_SERVER_PORT_RELEASE = 6020;
    public const int RESOURCE_SERVER_TAG = 100;
    public const int RESOURCE_SERVER_ID = 100;
}
