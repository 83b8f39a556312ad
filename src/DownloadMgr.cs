/*
 * Downloads over HTTP on a thread-pool task and hands each result back to Unity's main thread.
 * Download runs the GET and fills a DownloadResult. On a 200 status it lets the per-kind onOk step
 * save a file or decode text, then queues the callback. Update drains that queue each frame, so
 * callbacks run only while the lazily created singleton object exists and updates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// HTTP下载：文件（目录不存在时先建）、字符串、字节。回调在主线程执行且只执行一次；连不上时StatusCode为0，Bytes为空。
/// </summary>
public class DownloadMgr : MonoBehaviour
{
    public class DownloadResult
    {
        public string Url;
        public int StatusCode;
        public string Content;
        public byte[] Bytes;
    }

    /// <summary>
    /// A single client serves every request, and its 30-second timeout surfaces as an exception
    /// that the catch below handles.
    /// </summary>
    static readonly HttpClient Http = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };

    static DownloadMgr _instance;

    public static DownloadMgr Instance
    {
        get { return _instance ? _instance : (_instance = new GameObject("DownloadMgr").AddComponent<DownloadMgr>()); }
    }

    /// <summary>
    /// Worker tasks fill this queue and Update drains it, so both sides lock it.
    /// </summary>
    readonly Queue<Action> _finished = new Queue<Action>();

    public void DownloadFile(string url, string savePath, Action<DownloadResult> callback)
    {
        Download(url, callback, result =>
        {
            Directory.CreateDirectory(Path.GetDirectoryName(savePath));
            File.WriteAllBytes(savePath, result.Bytes);
        });
    }

    public void DownloadString(string url, Action<DownloadResult> callback)
    {
        Download(url, callback, result => result.Content = System.Text.Encoding.UTF8.GetString(result.Bytes));
    }

    public void DownloadBytes(string url, Action<DownloadResult> callback)
    {
        Download(url, callback, result => { });
    }

    void Download(string url, Action<DownloadResult> callback, Action<DownloadResult> onOk)
    {
        Task.Run(async () =>
        {
            // Bytes starts empty rather than null, so a callback can read it even when the request
            // never connects.
            var result = new DownloadResult() { Url = url, Bytes = new byte[0] };
            try
            {
                using (HttpResponseMessage response = await Http.GetAsync(url))
                {
                    result.StatusCode = (int)response.StatusCode;
                    result.Bytes = await response.Content.ReadAsByteArrayAsync();
                    if (result.StatusCode == 200)
                    {
                        onOk(result);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Download failed:" + url + "," + e.Message);
                // A failure after a 200 status drops the status to 0, so the callback does not
                // read it as success. Such a failure can be the file write or the text decoding in
                // onOk throwing. Other statuses stay as received.
                if (result.StatusCode == 200)
                {
                    result.StatusCode = 0;
                }
            }
            lock (_finished)
            {
                _finished.Enqueue(() => callback(result));
            }
        });
    }

    void Update()
    {
        while (true)
        {
            Action action;
            lock (_finished)
            {
                // The queued action runs outside the lock, so a slow callback does not block
                // worker tasks that are enqueuing.
                if (_finished.Count == 0) return;
                action = _finished.Dequeue();
            }
            action();
        }
    }
}
