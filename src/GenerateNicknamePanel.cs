/*
 * Offers the player a nickname, either generated from two word lists or typed in, and sends it to
 * the server. Initialize loads the noun and adjective lists from two text assets, then picks a
 * mode: a Type 1 user whose nickname still starts with 游客 gets a random suggestion and is sent
 * ChooseNickname on confirm. Anyone else starts from the current name, triggers a price request
 * and is sent EditNickname. GenerateRandom depends on the lists that Initialize fills.
 */
using UnityEngine;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Assets.Scripts.Communication.Proto;
using System.Collections.Generic;
using System.Linq;
using ChooseNickname = Assets.Scripts.Communication.UpperPart.ChooseNickname;
using EditNickname = Assets.Scripts.Communication.UpperPart.EditNickname;
using RequestActionPrice = Assets.Scripts.Communication.UpperPart.RequestActionPrice;
// ReSharper disable once CheckNamespace
public class GenerateNicknamePanel : BaseTempSingletonPanel
{

    #region singleton

    private static GenerateNicknamePanel _instance;

    public static GenerateNicknamePanel Instance
    {
        get { return _instance; }
        private set
        {
            if (_instance && value)
            {
                Debug.LogError("more than 1 GenerateNicknamePanel instance now!");
                Destroy(_instance.gameObject);
            }
            _instance = value;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        Instance = null;
        base.OnDestroy();
    }

    private static GameObject Prefab
    {
        get
        {
            var prefab = Resources.Load("UI/Foreground/GenerateNicknamePanel") as GameObject;
            return prefab;
        }
    }

    public static void Load()
    {
        if (Instance)
            MainRoot.FocusPanel(Instance);
        else if(Prefab)
            MainRoot.ShowPanel(Prefab);

        if (Instance)
            Instance.Initialize();
    }

    public static void UnloadInterface()
    {
        if (Instance)
            Instance.Unload();
    }
    #endregion

    public TextAsset TxtAssNoun;
    public TextAsset TxtAssAdj;

    public UIInput IptNickname;
    public UILabel LblText;
    public UILabel LblOnButton;

    private List<string> _adjList;
    private List<string> _nounList;

    protected override void Initialize()
    {
        var content = TxtAssNoun.text;
        string[] arr;
        // Lines are split on '\n' after '\r' is removed, so both line-ending styles give the same
        // words; each line is trimmed, and blank lines and lines starting with '//' or '#' are
        // skipped.
        arr = content.Replace("\r", string.Empty).Split('\n');
        _nounList = new List<string>();
        foreach (var strTrim in arr.Select(line => line.Trim()).Where(trimmedLine => !string.IsNullOrEmpty(trimmedLine) && !trimmedLine.StartsWith("//") && !trimmedLine.StartsWith("#")))
        {
            _nounList.Add(strTrim);
        }
        content = TxtAssAdj.text;
        arr = content.Replace("\r", string.Empty).Split('\n');
        _adjList = new List<string>();
        foreach (var strTrim in arr.Select(line => line.Trim()).Where(trimmedLine => !string.IsNullOrEmpty(trimmedLine) && !trimmedLine.StartsWith("//") && !trimmedLine.StartsWith("#")))
        {
            _adjList.Add(strTrim);
        }

        var name = CommonData.Nickname;

        if (CommonData.MyUser.Type == 1
            && name.StartsWith("游客"))
        {
            IptNickname.value = GetRandomNickname();
            LblOnButton.text = "就用这个了";
        }
        else
        {
            IptNickname.value = name;
            LblOnButton.text = "确认修改";
            HRequester.Instance.Send(new RequestActionPrice(1));
        }
    }


    public void GenerateRandom()
    {
        IptNickname.value = GetRandomNickname();
    }

    public void Confirm()
    {
        var name = IptNickname.value;
        if (string.IsNullOrEmpty(name))
        {
            Toast.CreateErrorToast("必须填写一个昵称哦！");
        }
        else if (!(StateManager.State is StateManager.NotLoggedIn))
        {
            if (CommonData.MyUser.Type == 1
            && CommonData.Nickname.StartsWith("游客"))
            {
                HRequester.Instance.Send(new ChooseNickname(name));
            }
            else
            {
                HRequester.Instance.Send(new EditNickname(name));
            }
        }
    }

    private string GetRandomNickname()
    {
        // Random.Range with int arguments excludes its upper bound, so with 5 adjectives i runs
        // from 0 to 4; both lists must be non-empty, or the indexing throws.
        var i = Random.Range(0, _adjList.Count);
        var j = Random.Range(0, _nounList.Count);
        // The result is the adjective, then 的, then the noun.
        return string.Format("{0}的{1}", _adjList[i], _nounList[j]);
    }
}
