/*
 * Downloads a server address file over HTTP, trying a chain of URLs in turn, and applies its first
 * line as the player server IP and port. Update drives an integer state: -1 starts a fetch, 0 to
 * 2N-1 are attempts in progress, and success, failed and end follow. Each failed download advances
 * the state and starts the next attempt until all are used. If every attempt fails, the cached or
 * default address is used, and after ending the chain restarts while neither server client has
 * connected.
 */
using Assets.Scripts;
using UnityEngine;

public class HttpPIPManager : MonoBehaviour
{
    public bool FailedOnce = false;

    /// <summary>
    /// Each base path is tried twice, first with the channel-specific file and then with the shared
    /// file.
    /// </summary>
    public static readonly string[] PipFetchPaths =
    {
        "https://cdn1.pip.example/",
        "https://cdn2.pip.example/resource/",
        "https://www.pip.example/resource/"
    };

    private int _state = -1;

    /// <summary>
    /// With three paths, the attempts are states 0 to 5, success is 6, failed is 7 and end is 8.
    /// </summary>
    private readonly int _success = PipFetchPaths.Length * 2;

    private readonly int _failed = PipFetchPaths.Length * 2 + 1;

    private readonly int _end = PipFetchPaths.Length * 2 + 2;

    /// <summary>
    /// Starts at the largest float so the elapsed-time check cannot pass before the first end
    /// stamps a real time.
    /// </summary>
    private float _lastEndedTime = float.MaxValue;

    public bool Ended
    {
        get { return _state == _end; }
    }

    private void Update()
    {
        if (ClientInfoHolder.IsEnterprise) return;
        // States 0 to 5 are left alone here while the download callbacks move them on.
        if (_state == -1)
        {
            _state++;
            FetchPipConfig(_state);
        }
        if (_state == _failed)
        {
            _state = _end;
            ServerAddressManager.UseCachedOrDefaultPAddress();
            _lastEndedTime = Time.realtimeSinceStartup;
        }
        else if (_state == _success)
        {
            _state = _end;
            _lastEndedTime = Time.realtimeSinceStartup;
        }
        // A restart needs more than 8 seconds since ending and is only checked on every 500th
        // frame; resetting to -1 makes the next Update refetch from the first URL.
        if (_state >= _end && (Time.realtimeSinceStartup - _lastEndedTime > 8f) && Time.frameCount % 500 == 0)
        {
            if (!StateManager.IsLocal)
            {
                if (!PServerClient.Instance.HasConnectedToServer && !HServerClient.Instance.HasConnectedToServer)
                {
                    _state = -1;
                }
            }
        }
    }

    private void FetchPipConfig(int state)
    {
        Debug.Log("FetchPipConfig:" + state);
        if (state == _failed) return;
        var url = GetPIPUrl(state);
        DownloadMgr.Instance.DownloadString(url, result =>
        {
            if (result.StatusCode == 200)
            {
                var strTxt = result.Content;
                ApplyPIP(strTxt);
                _state = _success;
            }
            else
            {
                Debug.LogWarning("ApplyPIP failed oristate:" + state + "; curstate:" + _state + ".StatusCode:" +
                                 result.StatusCode + ",Url:" + result.Url);
                // Advances from the current state, not the captured one; with three paths, a
                // failure at state 5 ends the chain and Update handles the failed state.
                if (_state < _success - 1)
                {
                    _state++;
                    FetchPipConfig(_state);
                }
                else
                {
                    _state = _failed;
                }
            }
        });
    }

    private void ApplyPIP(string content)
    {
        Debug.Log("Success Fetched PIP: " + _state + ".Apply PIP: " + content);
        //我的格式是192.168.1.3:7776 独立成一行
        //中间是冒号，一行一个ip地址+冒号+端口
        var lines = content.Trim().Replace("\r", string.Empty).Split('\n');
        if (lines.Length >= 1)
        {
            var ipAndPort = lines[0].Trim().Split(':');
            if (ipAndPort.Length >= 1)
            {
                var ipstr = ipAndPort[0].Trim();
                if (!string.IsNullOrEmpty(ipstr))
                {
                    ServerAddressManager.UpdatePServerIP(ipstr, null); //先改个ip.端口用缓存或者默认的
                    if (ipAndPort.Length >= 2)
                    {
                        var portstr = ipAndPort[1].Trim();
                        if (!string.IsNullOrEmpty(portstr))
                        {
                            //IP+端口.都是自定义的
                            ServerAddressManager.UpdatePServerIP(ipstr, portstr);
                        }
                        else
                        {
                            Debug.LogWarning("port = empty. Use default = " + ServerAddressManager.PlayerServerPort);
                        }
                    }
                    else //只有IP没有端口
                    {
                        Debug.LogWarning("can't find port. Use default = " + ServerAddressManager.PlayerServerPort);
                    }
                }
                else
                {
                    Debug.LogWarning("can't find ip");
                }
            }
            else
            {
                Debug.LogWarning("empty string?");
            }
        }
    }

    private static string GetPIPUrl(int state)
    {
        // For state 3, state/2 is 1 and state%2 is 1, which gives the second path plus
        // "PIP.All.txt". States outside 0 to 2N-1 return null.
        if (0 <= state/2 && state/2 < PipFetchPaths.Length)
        {
            switch (state%2)
            {
                case 0:
                    return PipFetchPaths[state/2] + string.Format("PIP.{0}.txt", ClientInfoHolder.Instance.SaleChannel);
                case 1:
                    return PipFetchPaths[state/2] + "PIP.All.txt";
            }
        }
        return null;
    }
}
