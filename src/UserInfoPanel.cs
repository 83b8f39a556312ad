/*
 * Shows the current user's profile from CommonData.MyUser and sends the edited gender, email and
 * description together as one EditUserInfo. Nickname, password and visitor conversion open their
 * own panels. Load calls Initialize both when it opens the panel and when it focuses one that is
 * already open, so the fields are reread each time.
 */
using Assets.Scripts.Communication;
using Data;
using UnityEngine;
using EditUserInfo = Assets.Scripts.Communication.UpperPart.EditUserInfo;

/// <summary>
/// 自己的个人信息：查看，修改性别、邮箱和签名，并进入改昵称、改密码、游客转正。
/// </summary>
public class UserInfoPanel : BaseTempSingletonPanel
{
    #region Singleton

    private static UserInfoPanel _instance;

    public static UserInfoPanel Instance
    {
        get { return _instance; }
        private set
        {
            // A newer instance destroys the older panel's object; assigning null only clears the
            // reference.
            if (_instance && value)
            {
                Debug.LogError("more than 1 UserInfoPanel instance now!");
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
        get { return Resources.Load("UI/Foreground/UserInfoPanel") as GameObject; }
    }

    public static void Load()
    {
        if (Instance)
        {
            MainRoot.FocusPanel(Instance);
        }
        else if (Prefab)
        {
            MainRoot.ShowPanel(Prefab);
        }
        if (Instance)
        {
            Instance.Initialize();
        }
    }

    public static void UnloadInterface()
    {
        if (Instance)
        {
            Instance.Unload();
        }
    }

    #endregion

    public UILabel LblUsername;
    public UILabel LblNickname;
    public UILabel LblMoney;
    public UIToggle ChkGenderM;
    public UIInput IptEmail;
    public UIInput IptDescription;
    public GameObject BtnEditPassword;
    public GameObject BtnRegularize;

    protected override void Initialize()
    {
        Refresh();
    }

    public void Refresh()
    {
        var user = CommonData.MyUser;
        // With no user yet, the fields keep whatever they showed before.
        if (user == null) return;
        LblUsername.text = user.Username;
        LblNickname.text = user.Nickname;
        // Money with CurrencyType.Jindan, then SecondMoney with CurrencyType.Yinpiao, joined by
        // one space.
        LblMoney.text = CurrencyHelper.GetPriceLabel(user.Money, CurrencyHelper.CurrencyType.Jindan) + " " + CurrencyHelper.GetPriceLabel(user.SecondMoney, CurrencyHelper.CurrencyType.Yinpiao);
        // Only Sex 1 checks the male toggle; any other value leaves it unchecked, and saving then
        // sends 0.
        ChkGenderM.value = user.Sex == 1;
        IptEmail.value = user.Email;
        IptDescription.value = user.Description;
        // 游客没有密码，只能转正
        var isVisitor = CommonData.Type == UserType.DeviceVisitor;
        BtnEditPassword.SetActive(!isVisitor);
        BtnRegularize.SetActive(isVisitor);
    }

    public void OnEditNicknameClick()
    {
        GenerateNicknamePanel.Load();
    }

    public void OnEditPasswordClick()
    {
        EditPasswordPanel.Load();
    }

    public void OnRegularizeClick()
    {
        VisitorRegularizePanel.Load();
    }

    public void OnSaveClick()
    {
        // Sends the form as it stands; this method updates nothing locally, and the nickname is
        // not part of the request.
        HRequester.Instance.Send(new EditUserInfo
        {
            NewSex = ChkGenderM.value ? 1 : 0,
            Email = IptEmail.value ?? string.Empty,
            Description = IptDescription.value ?? string.Empty,
        });
    }
}
