/*
 * Provides a scrolling debug screen of buttons that try out file, string and byte downloads,
 * opening a web page, toasts, reading a token, WeChat sharing and payments. Start fills the URL
 * lists and registers this object with WechatShare and PayManager, so the share and pay callbacks
 * below report the results of actions started from OnGUI. Each result is written to XLog and shown
 * as a toast.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Com.Calvalin.Unity.Plugin;
using UnityEngine;
using Text=System.Text;

public class Demo : MonoBehaviour,PayManager.PayResultListener,WechatShare.WechatShareResultListener
{
	private const string TAG = "Main";
	/// <summary>
	/// Each list entry starts one download when its button is pressed, and the string and byte
	/// lists share their first five URLs.
	/// </summary>
	private List<string> picUrls = new List<string>();
	private List<string> strUrls = new List<string>();
	private List<string> bytesUrls = new List<string>();

	private string URL = "http://www.baidu.com";
	private string PIC_PATH ="/storage/emulated/0/Android/data/com.calvalin.game.guandan/files/0.jpg";
	/// <summary>
	/// The partner, seller and RSA private key values are passed to SetAliConfig right before the
	/// Alipay order.
	/// </summary>
	private string ALI_PARTNER_ID = "YOUR_ALI_PARTNER_ID";
	private string ALI_SELLER_ID = "YOUR_ALI_SELLER_ID";
	private string ALI_RSA_KEY = "YOUR_ALI_RSA_PRIVATE_KEY";
	/// <summary>
	/// This notify URL is given to both Pay calls below.
	/// </summary>
	private string ALI_NOTIFY_URL = "http://203.0.113.10:8080/payservice/alipay/notify/offline";


	private void Start()
	{
		picUrls.Add("http://b.hiphotos.baidu.com/image/pic/item/2f738bd4b31c8701702ac700257f9e2f0608ffbc.jpg");
		picUrls.Add("http://f.hiphotos.baidu.com/image/pic/item/0bd162d9f2d3572cf489e93a8813632763d0c3e9.jpg");
		picUrls.Add("http://a.hiphotos.baidu.com/image/pic/item/f636afc379310a550b3fab12b54543a982261038.jpg");
		picUrls.Add("http://f.hiphotos.baidu.com/image/pic/item/a044ad345982b2b7fd324c2233adcbef77099ba2.jpg");
		picUrls.Add("http://g.hiphotos.baidu.com/image/pic/item/9e3df8dcd100baa1bb7e3e1e4510b912c9fc2ec0.jpg");


		strUrls.Add("http://cdn.example/test01.txt");
		strUrls.Add("http://cdn.example/test02.txt");
		strUrls.Add("http://cdn.example/test03.txt");
		strUrls.Add("http://cdn.example/test04.txt");
		strUrls.Add("http://cdn.example/test05.txt");
		strUrls.Add("http://cdn.example/test06.txt");

		bytesUrls.Add("http://cdn.example/test01.txt");
		bytesUrls.Add("http://cdn.example/test02.txt");
		bytesUrls.Add("http://cdn.example/test03.txt");
		bytesUrls.Add("http://cdn.example/test04.txt");
		bytesUrls.Add("http://cdn.example/test05.txt");

		WechatShare.Instance.AddShareResultListener(this);
		PayManager.Instance.AddPayResultListener(this);
	}

	/// <summary>
	/// The scroll offset is kept between OnGUI calls, and BeginScrollView returns the updated
	/// value.
	/// </summary>
	private Vector2 positoin = Vector2.zero;

	private void OnGUI()
	{
		positoin = GUILayout.BeginScrollView(positoin);

		if (GUILayout.Button("download pics", GUILayout.Height(50)))
		{
			for (int i = 0; i < picUrls.Count; i++)
			{
				// Picture i is saved as i.jpg in persistentDataPath, so the first URL becomes
				// 0.jpg.
				string path = Path.Combine(Application.persistentDataPath,i+".jpg");
				// The callback runs once per download and reports its URL and status code.
				DownloadMgr.Instance.DownloadFile(picUrls[i],path,delegate(DownloadMgr.DownloadResult result) {
					var s = "url : " + result.Url + ",statusCode : " + result.StatusCode;
					XLog.Log(TAG,s);
					NormalPlugin.ShowToast(s);
				});
			}
		}

		if (GUILayout.Button("download strings", GUILayout.Height(50)))
		{
			for (int i = 0; i < strUrls.Count; i++)
			{
				DownloadMgr.Instance.DownloadString(strUrls[i],delegate(DownloadMgr.DownloadResult result) {
					var s = "url : " + result.Url + ",statusCode : " + result.StatusCode+",content : " + result.Content;
					XLog.Log(TAG,s);
					NormalPlugin.ShowToast(s);
				});
			}
		}

		if (GUILayout.Button("download bytes", GUILayout.Height(50)))
		{
			for (int i = 0; i < bytesUrls.Count; i++)
			{
				DownloadMgr.Instance.DownloadBytes(bytesUrls[i],delegate(DownloadMgr.DownloadResult result) {
					// The bytes are decoded as UTF-8 only so they can be displayed.
					var s = "url : " + result.Url + ",statusCode : " + result.StatusCode+",content : " + Text.Encoding.UTF8.GetString(result.Bytes);
					XLog.Log(TAG,s);
					NormalPlugin.ShowToast(s);
				});
			}
		}

		if (GUILayout.Button("open web", GUILayout.Height(50)))
		{
			NormalPlugin.OpenWebPage(URL);
		}
		
		if (GUILayout.Button("toast", GUILayout.Height(50)))
		{
			NormalPlugin.ShowToast("this is toast");
		}

		if (GUILayout.Button("xgToken", GUILayout.Height(50)))
		{
			var str = NormalPlugin.Token();
			NormalPlugin.ShowToast(str);
		}
		
		if (GUILayout.Button("share web", GUILayout.Height(50)))
		{
			WechatShare.Instance.ShareWebpage(URL,"title","desc","thumb.png",Com.Calvalin.Unity.Plugin.WechatShare.Scene.WxSceneSession);
		}
		
		if (GUILayout.Button("share pic", GUILayout.Height(50)))
		{
			WechatShare.Instance.SharePic(PIC_PATH,"title","desc","thumb.png",Com.Calvalin.Unity.Plugin.WechatShare.Scene.WxSceneSession);
		}

		if (GUILayout.Button("alipay normal", GUILayout.Height(50)))
		{
			PayManager.Instance.SetAliConfig(ALI_PARTNER_ID,ALI_SELLER_ID,ALI_RSA_KEY);
			// Ticks count 100-nanosecond steps, so presses at different moments give different
			// order numbers.
			string out_trade_no = DateTime.Now.Ticks.ToString();
			// The Pay arguments here are product id, name, description, price "0.01", order
			// number, then 2. The iOS IAP button passes 3 in that slot and does not call
			// SetAliConfig.
			PayManager.Instance.Pay("productId","productName","productDesc","0.01",out_trade_no,2,ALI_NOTIFY_URL,string.Empty,"{}");
		}

		if (GUILayout.Button("iOS IAP",GUILayout.Height(50)))
		{
			string out_trade_no = DateTime.Now.Ticks.ToString();
			string productId = "com.calvalin.product1";
			PayManager.Instance.Pay(productId,"productName","productDesc","0.01",out_trade_no,3,ALI_NOTIFY_URL,string.Empty,"{}");
		}
		
		GUILayout.EndScrollView();
	}

	public void ShareSuccess(int type)
	{
		string result = string.Empty;
		// The messages treat type 2 as a picture share, 3 as a web page share and any other value
		// as a text share.
		if (type == 2)
		{
			result = "分享图片成功";
		}
		else if(type == 3)
		{
			result = "分享网页成功";
		}
		else
		{
			result = "分享文字成功";
		}
		XLog.Log(TAG,result);
		NormalPlugin.ShowToast(result);
	}

	public void ShareCancel(int type)
	{
		string result = string.Empty;
		if (type == 2)
		{
			result = "分享图片取消";
		}
		else if(type == 3)
		{
			result = "分享网页取消";
		}
		else
		{
			result = "分享文字取消";
		}
		XLog.Log(TAG,result);
		NormalPlugin.ShowToast(result);
	}

	public void ShareFail(int type)
	{
		string result = string.Empty;
		if (type == 2)
		{
			result = "分享图片失败";
		}
		else if(type == 3)
		{
			result = "分享网页失败";
		}
		else
		{
			result = "分享文字失败";
		}
		XLog.Log(TAG,result);
		NormalPlugin.ShowToast(result);
	}

	public void PaySuccess(PayManager.Trade trade)
	{
		// The message reports NotifyTimes as how often this trade has been passed up to this
		// listener.
		var result = "支付成功"+trade.OutTradeNo + "第 " + trade.NotifyTimes + "次通知上层";
		XLog.Log(TAG,result);
		NormalPlugin.ShowToast(result);

		// From the sixth notice on (NotifyTimes above 5), PostTrade is called with the order
		// number.
		if (trade.NotifyTimes > 5)
		{
			Com.Calvalin.Unity.Plugin.PayManager.Instance.PostTrade(trade.OutTradeNo);
		}
	}

	public void PayCancel(PayManager.Trade trade)
	{
		var result = "支付取消"+trade.OutTradeNo;
		XLog.Log(TAG,result);
		NormalPlugin.ShowToast(result);
	}

	public void PayFail(PayManager.Trade trade)
	{
		// Failure messages also carry the trade's Reason.
		var result = "支付失败"+trade.OutTradeNo + "原因：" + trade.Reason;
		XLog.Log(TAG,result);
		NormalPlugin.ShowToast(result);
	}
}
