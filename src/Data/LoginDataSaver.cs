/*
 * Persists login details in Unity PlayerPrefs: user type, username, token and a password stored
 * encrypted through EncryptHelper. Username and password getters fall back to older keys when the
 * current key is absent. Setters only change PlayerPrefs in memory; Flush calls PlayerPrefs.Save
 * to write them to disk.
 */
using Evterel.Encrypt;
using System;
using UnityEngine;

namespace Data
{
    public static class LoginDataSaver
    {
        const string UserTypeKey = "LoginUserType";
        const string UsernameKey = "LoginUsername";
        const string EncriptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
        const string PasswordKey = "LoginPassword";
        const string TokenKey = "LoginToken";

    
        public static UserType SavedUserType
        {
            get
            {
                // A missing key yields -1, cast to UserType without checking that it is a defined
                // member.
                int ret = PlayerPrefs.GetInt(UserTypeKey, -1);
                return (UserType) ret;
            }
            set
            {
                int i = (int)value;
                PlayerPrefs.SetInt(UserTypeKey, i);
            }
        }

        /// <summary>
        /// 没有在游客模式下输入过用户名.
        /// 没有在登陆界面的每次LoginButton点击中保存用户名
        /// 
        /// 如果后继版本搞显示用户名输入框时，需要考虑这部分数据可能为空
        /// </summary>
        public static string SavedUsername
        {
            get
            {
                // The legacy "CurrentUsername" key is read only when the new key was never set;
                // either may return null.
                var ret = PlayerPrefs.HasKey(UsernameKey)
                    ? PlayerPrefs.GetString(UsernameKey, null)
                    : PlayerPrefs.GetString("CurrentUsername", null); //兼容老版本
                return ret;
            }
            set { PlayerPrefs.SetString(UsernameKey, value); }
        }

        public static string SavedPassword
        {
            get
            {
                if (PlayerPrefs.HasKey(PasswordKey))
                {
                    var tepPw = PlayerPrefs.GetString(PasswordKey, null);
                    // Missing or empty stored text returns null without attempting decryption.
                    if (string.IsNullOrEmpty(tepPw)) return null;
                    try
                    {
                        var rawPw = EncryptHelper.DesDecrypt(tepPw, EncriptionKey);
                        return rawPw;
                    }
                    catch (Exception ex)
                    {
                        // Undecryptable data is logged and reported as no password.
                        Debug.LogError("解密失败ex:" + ex);
                        return null;
                    }
                }
                else
                {
                    // The legacy value is returned as stored, without decryption.
                    var tepPw = PlayerPrefs.GetString("CurrentPassword", null); //兼容老版本
                    return tepPw;
                }
            }
            set
            {
                try
                {
                    // If encryption throws, the error is logged and any previously stored password
                    // stays in place.
                    var tempPw = EncryptHelper.DesEncrypt(value, EncriptionKey);
                    PlayerPrefs.SetString(PasswordKey, tempPw);
                }
                catch (Exception ex)
                {
                    Debug.LogError("加密失败ex:" + ex);
                }
            }
        }

        public static string SavedToken
        {
            get
            {
                // Null when no token was saved.
                string ret = PlayerPrefs.GetString(TokenKey, null);
                return ret;
            }
            set
            {
                PlayerPrefs.SetString(TokenKey, value);
            }
        }

        public static void Flush()
        {
            PlayerPrefs.Save();
        }
    }
}
