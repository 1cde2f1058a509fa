/*
 * Plain data record for one server entry: id, name, address, port, open time and status flags.
 */
using UnityEngine;

public class MiracleIpPortData
{
    public uint svrid;
    public string name;
    public string ip;
    public int port;
    public bool isNew;
    public uint OpenTime;
    public uint svrFlag;
    public bool isAppleTest;
    public uint createState;
    public uint recommendState;
} 
