/*
 * Declares one lookup that maps an integer message code to a Type.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using TaltaNex.Database;
using LitJson;

namespace TaltaNex.Communion
{
    public interface JRCom_MessageRecognizer
    {
        Type recognizClassByCode(int messageCode);
    }
}
