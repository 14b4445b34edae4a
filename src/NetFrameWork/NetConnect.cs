/*
 * Runs one TCP client connection: SetAddress resolves the host and picks null or default crypt
 * coders by whether the address is private, then StartConnect opens the socket and connects
 * asynchronously. The connect callback marks ConnectOK and starts a receive loop that hands raw
 * bytes to the OnReceiveDatas callback when set, otherwise to NetPacketMessage.Receive. State
 * changes raised on socket threads are queued under a lock and delivered one per Update on the
 * caller's thread; Update, once connected, also drains decoded packets to the ReceiveDataEvent
 * callback and starts sending queued data. Async callbacks compare their socket and buffer with
 * the current fields, so after CloseConnect they stop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using NetFrameWork;
using UnityEngine;

namespace NetFrameWork
{
    public class NetConnect
    {
        private Socket m_ClientSocket;
        private int m_IPPort;
        private IPAddress m_ipAddress;
        private ReceiveDataEvent m_ReceiveData = null;
        private NetStateEvent m_NetStateEvent;
        /// <summary>
        /// While this callback is set, ReceiveDatas passes every received chunk to it instead of to
        /// NetPacketMessage.Receive; setting null restores the normal path.
        /// </summary>
        public void SetOnReceiveDataCallback(OnReceiveDatas o)
        {
            m_ReceiveFirstPacket = o;
        }
        public void SetReceiveData(ReceiveDataEvent func)
        {
            m_ReceiveData = func;
        }
        public void SetNetStateEvent(NetStateEvent func)
        {
            m_NetStateEvent = func;
        }
        /// <summary>
        /// Must run before StartConnect, which connects to m_ipAddress. A DNS failure queues
        /// NotReachable and returns before any coder is chosen; an empty address list leaves
        /// m_ipAddress as it was. bForceNoCrypt picks the null coders even for a public address.
        /// </summary>
        public void SetAddress(string ipAddress, int iPort, bool bForceNoCrypt, bool isIP)
        {
            m_IPPort = iPort;
            if (!isIP)
            {
                try
                {
                    IPHostEntry hostEntry = Dns.GetHostEntry(ipAddress);
                    if (hostEntry.AddressList.Length > 0)
                    {
                        m_ipAddress = hostEntry.AddressList[0];
                    }
                }
                catch (Exception er)
                {
                    LogSystem.Instance.LogError("解析域名出错,请检查网络");
                    LogSystem.Instance.LogError(er.StackTrace);
                    SetNetState(ENetConnectState.NotReachable);
                    return;
                }
            }
            else
            {
                m_ipAddress = IPAddress.Parse(ipAddress);
            }

            if (IsInnerIP() || bForceNoCrypt)
            {
                m_Decoder = new CNullCryptDecoder();
                m_Encoder = new CNullCryptEncoder();
            }
            else
            {
                m_Decoder = new CDefNetCryptDecoder();
                m_Encoder = new CDefNetCryptEncoder();
            }

        }

        /// <summary>
        /// Resolves the name and tests only the first address; any exception, including one from an
        /// empty result, gives false.
        /// </summary>
        public bool IsIPV6(string address)
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(address);
                return addresses[0].AddressFamily == AddressFamily.InterNetworkV6;
            }
            catch (Exception er)
            {
                LogSystem.Instance.LogError("解析域名出错,请检查网络");
                LogSystem.Instance.LogError(er.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Checks only the first two address bytes against loopback and the private IPv4 ranges.
        /// Example: 172.20.x.x has sec 20, within 16 to 31, and gives true, while 172.32.x.x gives
        /// false.
        /// </summary>
        public bool IsInnerIP()
        {
            byte[] data = m_ipAddress.GetAddressBytes();
            byte fir = data[0];
            byte sec = data[1];
            if (fir == 10)
                return true;
            if (fir == 127)
                return true;
            if (fir == 192 && sec == 168)
                return true;
            if (fir == 172 && sec >= 16 && sec <= 31)
                return true;
            return false;
        }
        /// <summary>
        /// Last state set through SetNetState or reset to None; Update processes traffic only while
        /// it is ConnectOK.
        /// </summary>
        ENetConnectState m_NetState = ENetConnectState.None;
        byte[] m_ReceiveBuffer = new byte[65535];
        byte[] m_SendBuffer = new byte[65535];
        bool m_bDispose = false;
        /// <summary>
        /// Set by UpdateSend and cleared by AsyncSendCallback on a socket thread, so UpdateSend
        /// starts a new send chain only when none is running.
        /// </summary>
        volatile bool m_bSending = false;
        ICryptDecoder m_Decoder = null;
        ICryptEncoder m_Encoder = null;

        private object m_NetEventslocker = new object();
        /// <summary>
        /// State values queued as ints from any thread and consumed oldest first by Update.
        /// </summary>
        private List<int> m_NetEvents = new List<int>();
        private OnReceiveDatas m_ReceiveFirstPacket = null;
        public NetConnect()
        {

        }
        /// <summary>
        /// Packs into m_SendBuffer and sends synchronously on the calling thread, outside the queue
        /// that UpdateSend drains.
        /// </summary>
        public void SendPacket(PacketBase packet)
        {
            int iSendLen = NetPacketMessage.Send.PackToByteDatas(packet, m_SendBuffer);
            m_ClientSocket.Send(m_SendBuffer, iSendLen, SocketFlags.None);
        }

        /// <summary>
        /// Encrypt method 2 swaps in the null encoder before the key is applied. The coders are
        /// installed into NetPacketMessage only when the key is accepted; a false result leaves
        /// them untouched by this call.
        /// </summary>
        public bool ReceivePacketSysInfo(STPkgSysInfo sysInfo)
        {
            bool bRet = true;
            if (sysInfo.chDefEncryptMethod == 2)
                m_Encoder = new CNullCryptEncoder();
            if (!m_Encoder.SetPublicKey(sysInfo.chCryptKey, sysInfo.chCryptKeyLen))
            {
                bRet = false;
                LogSystem.Instance.LogError("无法设置Public Key!");
            }
            else
            {
                NetPacketMessage.Send.SetEncoder(m_Encoder);
                NetPacketMessage.Receive.SetDecoder(m_Decoder);
            }
            return bRet;
        }

        public void OnEvent(ENetConnectState state)
        {
            if (m_NetStateEvent != null)
            {
                m_NetStateEvent(state);
            }
        }
        /// <summary>
        /// A repeat of the current state is dropped, so each transition is queued once; resetting
        /// m_NetState directly to None lets the same state be queued again later.
        /// </summary>
        private void SetNetState(ENetConnectState state)
        {
            if (m_NetState == state)
                return;
            m_NetState = state;
            AddNetEvent((int)m_NetState);
        }
        public void AddNetEvent(int iEvent)
        {
            lock (m_NetEventslocker)
            {
                m_NetEvents.Add(iEvent);
            }
        }
        private void CheckNetState()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                SetNetState(ENetConnectState.NotReachable);
                LogSystem.Instance.LogError("无法连接网络,请检查是否打开网络连接");
            }
        }
        /// <summary>
        /// Queues a Close event unless called from Dispose. Resetting m_NetState to None without
        /// queuing stops Update's traffic processing at once and lets a later Close be queued
        /// again. Only a SocketException from shutdown is caught.
        /// </summary>
        public void CloseConnect()
        {
            if (!m_bDispose)
            {
                SetNetState(ENetConnectState.Close);
            }
            m_NetState = ENetConnectState.None;
            // The field is cleared first, so a callback that the shutdown wakes sees another socket.
            Socket socket = m_ClientSocket;
            m_ClientSocket = null;
            try
            {
                if (socket != null)
                {
                    socket.Shutdown(SocketShutdown.Both);
                    socket.Close();
                }
            }
            catch (SocketException)
            {
                LogSystem.Instance.LogError("Close Socket Error");

            }
            // Nulling the buffers makes pending send, connect and receive callbacks return at
            // their null checks.
            m_ReceiveBuffer = null;
            m_SendBuffer = null;
        }
        /// <summary>
        /// Returns early if CheckNetState, or an earlier DNS failure, left the state NotReachable.
        /// </summary>
        public void StartConnect(bool isV6)
        {
            CheckNetState();
            if (m_NetState == ENetConnectState.NotReachable)
            {
                return;
            }
            try
            {
                if (isV6)
                {
                    m_ClientSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                }
                else
                {
                    m_ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                // Fresh buffers are needed because CloseConnect nulled them; m_bSending is reset
                // since a send chain ended by disposal never clears it.
                m_ReceiveBuffer = new byte[65535];
                m_SendBuffer = new byte[65535];
                m_bSending = false;
                // Passing the socket as state lets the callback tell whether it still belongs to
                // the current connection.
                m_ClientSocket.BeginConnect(m_ipAddress, m_IPPort, AsyncConnectLoginCallback, m_ClientSocket);
            }
            catch (SocketException er)
            {
                LogSystem.Instance.LogError(string.Format("Connect Login Server Error,Socket error code {0},Native error code {1}.", er.SocketErrorCode, er.NativeErrorCode));
                CloseConnect();
            }
        }
        /// <summary>
        /// Always returns true; a pending error on a socket that is no longer connected skips
        /// sending without changing state.
        /// </summary>
        private bool UpdateSend()
        {
            if (m_ClientSocket.Poll(0, SelectMode.SelectError) && !m_ClientSocket.Connected)
            {
                LogSystem.Instance.Log("send message error because connection is down");
                return true;
            }
            // While a send is in flight its callback sends the rest, so m_SendBuffer is not refilled here.
            if (m_bSending)
                return true;
            // A size of 0 or less starts no send and leaves m_bSending false.
            int iSendSize = NetPacketMessage.Send.ReadSendData(m_SendBuffer);
            if (iSendSize > 0)
            {
                try
                {
                    m_bSending = true;
                    m_ClientSocket.BeginSend(m_SendBuffer, 0, iSendSize, SocketFlags.None, AsyncSendCallback, m_ClientSocket);
                }
                catch (SocketException er)
                {
                    m_bSending = false;
                    LogSystem.Instance.LogError(string.Format("reconnected is {0} error", er.ErrorCode));
                }
            }
            return true;
        }
        private void AsyncSendCallback(IAsyncResult result)
        {
            // CloseConnect has dropped this socket: nothing more to send on it.
            Socket socket = result.AsyncState as Socket;
            byte[] sendBuffer = m_SendBuffer;
            if (socket != m_ClientSocket || sendBuffer == null)
                return;
            try
            {
                socket.EndSend(result);
                // After each completed send the next queued chunk goes out from the same buffer;
                // only when none remains is m_bSending cleared so UpdateSend may start again.
                int iSendSize = NetPacketMessage.Send.ReadSendData(sendBuffer);
                if (iSendSize > 0)
                {
                    socket.BeginSend(sendBuffer, 0, iSendSize, SocketFlags.None, AsyncSendCallback, socket);
                }
                else
                {
                    m_bSending = false;
                }

            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException er)
            {
                // A socket error ends the send chain and queues OffseLine.
                m_bSending = false;
                LogSystem.Instance.LogError("网络中断");
                SetNetState(ENetConnectState.OffseLine);
                LogSystem.Instance.Log(er.SocketErrorCode.ToString());
                if ((int)er.SocketErrorCode == ((int)SocketError.ConnectionAborted))
                {
                    LogSystem.Instance.Log("Receive Data Error");
                    LogSystem.Instance.Log(er.StackTrace.ToString());
                    LogSystem.Instance.Log(er.TargetSite.ToString());
                    LogSystem.Instance.Log(er.NativeErrorCode.ToString());
                }
            }
        }
        private void AsyncConnectLoginCallback(IAsyncResult result)
        {
            LogSystem.Instance.Log("Connect Result" + result);
            Socket socket = result.AsyncState as Socket;
            byte[] receiveBuffer = m_ReceiveBuffer;
            // CloseConnect has dropped this socket while it was connecting.
            if (socket != m_ClientSocket || receiveBuffer == null)
                return;
            try
            {
                socket.EndConnect(result);
                LogSystem.Instance.Log("Connect Success...");
                SetNetState(NetFrameWork.ENetConnectState.ConnectOK);
                socket.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, ReceiveDatas, socket);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException er)
            {
                LogSystem.Instance.LogError(er.Message);
                SetNetState(NetFrameWork.ENetConnectState.ConnectError);
                // Resetting to None right after queuing ConnectError keeps Update idle and lets a
                // later failure be queued again instead of being dropped as a repeat.
                m_NetState = ENetConnectState.None;
                LogSystem.Instance.LogError("Connect Loing Server error");
            }
        }
        private void ReceiveDatas(IAsyncResult result)
        {
            // CloseConnect has dropped this socket: the receive loop ends here.
            Socket socket = result.AsyncState as Socket;
            byte[] receiveBuffer = m_ReceiveBuffer;
            if (socket != m_ClientSocket || receiveBuffer == null)
                return;
            try
            {
                // Waits up to 50 microseconds for readability; readable but no longer connected
                // counts as a dropped connection and ends the loop.
                if (socket.Poll(50, SelectMode.SelectRead) && !socket.Connected)
                {
                    LogSystem.Instance.Log("connection is error down");
                    SetNetState(ENetConnectState.OffseLine);
                    return;
                }
                int size = socket.EndReceive(result);
                if (size > 0)
                {
                    // Copied to a local so a concurrent SetOnReceiveDataCallback cannot change it
                    // between the null check and the call.
                    OnReceiveDatas firstPacket = m_ReceiveFirstPacket;
                    if (firstPacket != null)
                    {
                        firstPacket(receiveBuffer, size);
                    }
                    else
                    {
                        NetPacketMessage.Receive.ReceiveData(receiveBuffer, size);
                    }
                }
                else
                {
                    // 0 bytes: the peer has closed the connection, and receiving again would only
                    // return 0 at once, forever.
                    LogSystem.Instance.Log("connection is closed by the peer");
                    SetNetState(ENetConnectState.OffseLine);
                    return;
                }
                // The next receive reuses the same buffer, so the handlers must have taken the
                // size bytes before returning.
                socket.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, ReceiveDatas, socket);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException er)
            {
                LogSystem.Instance.LogError("网络中断");
                SetNetState(ENetConnectState.OffseLine);
                LogSystem.Instance.Log(er.SocketErrorCode.ToString());
                if ((int)er.SocketErrorCode == ((int)SocketError.ConnectionAborted))
                {
                    LogSystem.Instance.Log("Receive Data Error");
                    LogSystem.Instance.Log(er.StackTrace.ToString());
                    LogSystem.Instance.Log(er.TargetSite.ToString());
                    LogSystem.Instance.Log(er.NativeErrorCode.ToString());
                }
            }
        }
        /// <summary>
        /// The decoder's result is cast to byte, keeping only its low 8 bits.
        /// </summary>
        public byte GetPublicKey(byte[] bBuffer)
        {
            return (byte)m_Decoder.GetPublicKey(bBuffer);
        }

        /// <summary>
        /// Delivers at most one queued state event per call, with the lock held during the
        /// callback; a state raised from that callback on this thread is queued for a later Update.
        /// </summary>
        public void Update()
        {
            lock (m_NetEventslocker)
            {
                if (m_NetEvents.Count > 0)
                {
                    OnEvent((ENetConnectState)m_NetEvents[0]);
                    m_NetEvents.RemoveAt(0);
                }
            }
            if (m_NetState != ENetConnectState.ConnectOK)
                return;
            UpdateReceive();
            UpdateSend();
        }
        /// <summary>
        /// Drains every packet already decoded, then, only while the device reports LAN or carrier
        /// reachability, polls for a closed socket and queues OffseLine.
        /// </summary>
        private void UpdateReceive()
        {
            ISerializer packet = null;
            for (; ; )
            {
                packet = NetPacketMessage.Receive.ReadPacket();
                if (packet == null)
                {
                    break;
                }
                if (m_ReceiveData != null)
                {
                    m_ReceiveData(packet);
                }
            }
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
                Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                if (m_ClientSocket.Poll(0, SelectMode.SelectRead) && !m_ClientSocket.Connected)
                {
                    LogSystem.Instance.LogError("当前网络中断");
                    SetNetState(ENetConnectState.OffseLine);
                }

            }
        }
        /// <summary>
        /// Setting m_bDispose first keeps CloseConnect from queuing a Close event.
        /// </summary>
        public void Dispose()
        {
            m_bDispose = true;
            CloseConnect();
        }
        ~NetConnect()
        {
            Dispose();
        }
    }
}
