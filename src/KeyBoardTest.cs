/*
 * Debug tooling built around a TCP key feed and function-key shortcuts. startGmTest connects a
 * socket and starts a background reader that turns each received chunk into a KeyValue in a static
 * queue. A timer listener then takes queued keys and broadcasts them as KeyboardEvent messages.
 * OnUpdate maps function keys to slow motion, block display, account quit and log upload.
 * SaveBuffer writes buffers to numbered files, and TestUpload with its callbacks exercises file
 * and form uploads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using InputSystem;
using System;
using System.Text;
using Download;

public class KeyboardTest : CoreSingleton<KeyboardTest>
{
    static public int index = 0;
    /// <summary>
    /// One socket is shared by the class, and startGmTest connects it to port 6789 of the given
    /// address.
    /// </summary>
    private static Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
    
    public static Queue<KeyValue> keyValues = new Queue<KeyValue>();

    public class KeyValue
    {
        public byte type;
        public int keyValue;
    }
    /// <summary>
    /// index is incremented first, so files are named Test/1, Test/2 and so on. The writer's base
    /// stream is kept so FileSystem can be told that file is closed.
    /// </summary>
    public static void SaveBuffer(Memory.MemoryBuffer buffer)
    {
        index++;
        System.IO.BinaryWriter bw = null;
        if(FileSystem.Instance.CreateBinaryWriter("Test/"+index, out bw))
        {
            bw.Write(buffer.bytes, 0, (int)(buffer.size));
            System.IO.Stream stream = bw.BaseStream;
            bw.Close();
            FileSystem.Instance.CloseOpeningFile("Test/" + index, stream);
        }
    }
    private void testSocket(string ipStr)
    {
        IPAddress ip = IPAddress.Parse(ipStr);
        IPEndPoint iPEndPoint = new IPEndPoint(ip, 6789);
        socket.Connect(iPEndPoint);
        Thread thread = new Thread(Recive);
        thread.IsBackground = true;

        thread.Start(socket);
    }

    /// <summary>
    /// Runs on a background thread. Each Receive call becomes one KeyValue: byte 0 is the type and
    /// bytes 1 to 4 are an Int32 in machine byte order, so anything further in the same read is
    /// ignored. Receive returning 0 means the peer closed the connection and ends the loop.
    /// </summary>
    private void Recive(object o)
    {
        Socket socket = o as Socket;

        while (true)
        {
            byte[] buffer = new byte[2 * 1024 * 1024];

            int n = socket.Receive(buffer);
            if (n == 0)
            {
                break;
            }
            byte type = buffer[0];
            int targetValue = BitConverter.ToInt32(buffer,1);

            KeyValue keyValue = new KeyValue();
            keyValue.type = type;
            keyValue.keyValue = targetValue;
            keyValues.Enqueue(keyValue);
        }
    }

    private void notify(KeyValue keyValue)
    {
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.KeyboardEvent, keyValue);
    }

    public void Init()
    {

    }

    public void startGmTest(string ipStr)
    {

        testSocket(ipStr);
        CustomTimerController.Instance.AddListener(OnUpdateNotify, null);
    }

    /// <summary>
    /// Delivers at most one queued key per timer tick, so a burst of keys is spread over several
    /// ticks.
    /// </summary>
    private void OnUpdateNotify(CustomTimer timer, object param)
    {
        if (keyValues != null && keyValues.Count != 0)
        {
            if (keyValues.Peek() != null)
            {
                notify(keyValues.Dequeue());

            }
        }
    }


    /// <summary>
    /// F1 toggles Time.timeScale between 1 and 0.1, and any value other than exactly 1 goes back to
    /// 1. F10 compresses the log file, reads the compressed copy and uploads it, and gives up
    /// quietly if that copy cannot be read.
    /// </summary>
    public void OnUpdate( CustomTimer timer, object param )
    {
        if ( InputManager.Instance.GetKeyUp( KeyCode.F1 ) )
        {
            if ( Time.timeScale == 1f  )
            {
                Time.timeScale = 0.1f;
            }
            else
            {
                Time.timeScale = 1f;
            }
        }
        if ( InputManager.Instance.GetKeyDown( KeyCode.F12) )
        {
            SceneBlockData.Instance.ShowBlockData() ;
        }
        if(InputManager.Instance.GetKeyDown(KeyCode.F11))
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.QuiteAccount, null);
        }
        if ( InputManager.Instance.GetKeyDown( KeyCode.F10 ) )
        {
            CoreScript.Encompress("LogData/Log.txt", "LogData/Log.b");
            Memory.MemoryBuffer buffer = GameEntry.Base.GameEntryUtils.GetBufferFormFile("LogData/Log.b", true);
            if (null == buffer)
            {

                return;
            }
            string urlString = "http://203.0.113.10/voice/upload_log.php";
            Download.UploadManager.Instance.UploadBytes(urlString, "file", "log.log", buffer,
                (UploadItemBase item) =>
                {
                    LogSystem.Instance.LogError("上传成功");
                    item.Destory();
                }

                , (UploadItemBase item, string errorInfo) =>
                {
                    LogSystem.Instance.LogError("上传失败");
                    item.Destory();
                });

        }
    }

    /// <summary>
    /// P uploads a short UTF-8 text copied into a pooled MemoryBuffer, and Space posts a form with
    /// a token field. Both report through OnUploaded and OnUploadError.
    /// </summary>
    void TestUpload()
    {
        if ( InputManager.Instance.GetKeyDown( KeyCode.P) )
        {
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes( "我的个神" );
            Memory.MemoryBuffer mbuffer = Memory.MemoryAllocator.Instance.GetBuffer( ( uint )buffer.Length );
            System.Array.ConstrainedCopy( buffer, 0, mbuffer.bytes, 0, buffer.Length );
            UploadManager.Instance.UploadBytes( "http://upload.example/upload_file.php", "file1", "234.spx", mbuffer, OnUploaded, OnUploadError );
        }
        if ( InputManager.Instance.GetKeyDown( KeyCode.Space ) )
        {
            UploadItemForm item = UploadManager.Instance.UploadForm( "http://center.example:8000/Login.php", OnUploaded, OnUploadError );
            item.AddFormField( "token", "<TOKEN>" );
        }
    }
    /// <summary>
    /// For file uploads the pooled buffer is returned to MemoryAllocator before the item is
    /// destroyed, and form uploads have no buffer to return.
    /// </summary>
    void OnUploaded( Download.UploadItemBase item )
    {
        LogSystem.Instance.LogError( "Upload sucecss" );
        LogSystem.Instance.LogError( item.GetText() );
        if ( item is Download.UploadItemFile )
        {
            Memory.MemoryAllocator.Instance.RecoverBuffer( ( item as Download.UploadItemFile ).Buffer );
        }
        item.Destory();
    }
    void OnUploadError( Download.UploadItemBase item, string errorInfo )
    {
        LogSystem.Instance.LogError( errorInfo );
        if ( item is Download.UploadItemFile )
        {
            Memory.MemoryAllocator.Instance.RecoverBuffer( ( item as Download.UploadItemFile ).Buffer );
        }
        item.Destory();
    }
}
