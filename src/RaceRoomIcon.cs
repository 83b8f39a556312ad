/*
 * Room icon for race rooms. It shows the current player count and room picture from RoomInfo and
 * joins the room through a ChooseRoom request. It also opens detail and leaderboard web pages
 * whose addresses come from the JSON in RoomInfo.Extra, reporting failures in those two handlers
 * as error toasts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Com.Calvalin;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.Proto;
using Assets.Scripts.Communication.UpperPart;
using SimpleJson;
using ChooseRoom = Assets.Scripts.Communication.UpperPart.ChooseRoom;

public class RaceRoomIcon : BaseRoomIcon
{
    #region 总信息

    public override void Refresh()
    {
        // Refresh and RefreshPlayerNo both log and stop when no RoomInfo has been assigned.
        if (RoomInfo == null)
        {
            Debug.LogError("RoomInfo null!");
            return;
        }

        RefreshPlayerNo();

        // The picture is updated only when the room supplies RoomPicV5; otherwise the previous
        // texture stays.
        if (RoomInfo.HasRoomPicV5)
        {
            RefreshPicIfThereIsNoPic(RoomInfo.RoomPicV5);
        }
    }

    public GameObject GrpPlayerNo;

    public override void RefreshPlayerNo()
    {
        if (RoomInfo == null)
        {
            Debug.LogError("RoomInfo null!");
            return;
        }

        // Without a player count the whole group is hidden rather than showing a number.
        if (RoomInfo.HasCurrentPlayerNum)
        {
            GrpPlayerNo.SetActive(true);
            if (LblPlayerNo)
            {
                LblPlayerNo.text = RoomInfo.CurrentPlayerNum.ToString();
            }
        }
        else
        {
            GrpPlayerNo.SetActive(false);
        }
    }

    #endregion

    public void OnCansaiBtnClick()
    {
        // RoomId is cast to int for the request.
        HRequester.Instance.Send(new ChooseRoom((int)RoomInfo.RoomId));
    }

    public void OnXiangqingBtnClick()
    {
        // The try also covers the Extra check, so a null RoomInfo or malformed JSON ends in the
        // failure toast.
        try
        {
            if (!RoomInfo.HasExtra || string.IsNullOrEmpty(RoomInfo.Extra))
            {
                Debug.LogError("Room " + RoomInfo.RoomId + " 没有提供extra值。");
                Toast.CreateErrorToast("暂无活动详情");
                return;
            }

            var jsonNode = JsonNode.FromJson(RoomInfo.Extra);

            if (jsonNode.SubNodeNames.Contains("detailUrl"))
            {
                string detailUrl = jsonNode["detailUrl"].Value as string;

                MainController.OpenWebPageWithUsername(detailUrl);
            }
            else
            {
                Debug.LogWarning("Room的Extra中没有 detailUrl 值。");
                Toast.CreateErrorToast("暂无活动详情");
            }

            // The detail event is sent whether or not a URL was found.
            var analysis = GuandanAnalysis.ACTIONTYPE_RACE_DETAIL;
            var ps = new Dictionary<string, string>();
            ps.Add("raceId", RoomInfo.RaceId.ToString());
            GuandanAnalysis.OnEvent(analysis, ps);
        }
        catch (Exception ex)
        {
            Toast.CreateErrorToast("获取详请数据失败");
            Debug.LogError("打开比赛房详情界面失败。");
            Debug.LogError(ex.StackTrace);
        }
    }

    public void OnPaihangbangBtnClick()
    {
        if (!RoomInfo.HasExtra || string.IsNullOrEmpty(RoomInfo.Extra))
        {
            Debug.LogError("Room " + RoomInfo.RoomId + " 没有提供extra值。");
            Toast.CreateErrorToast("暂无排行榜数据");
            return;
        }

        // Here the Extra check sits outside the try; only parsing, opening the page and the event
        // are covered by the catch.
        try
        {
            var jsonNode = JsonNode.FromJson(RoomInfo.Extra);

            if (jsonNode.SubNodeNames.Contains("leaderboardUrl"))
            {
                string leaderboardUrl = jsonNode["leaderboardUrl"].Value as string;
                // The race id is appended as a query string: a leaderboardUrl of X with RaceId 12
                // opens X?raceId=12.
                MainController.OpenWebPageWithUsername(leaderboardUrl + "?raceId=" + RoomInfo.RaceId);
            }
            else
            {
                Debug.LogWarning("没有键=leaderboardUrl");
                Toast.CreateErrorToast("暂无排行数据");

            }

            var analysis = GuandanAnalysis.ACTIONTYPE_RACE_RANK;
            var ps = new Dictionary<string, string>();
            ps.Add("raceId", RoomInfo.RaceId.ToString());
            GuandanAnalysis.OnEvent(analysis, ps);
        }
        catch (Exception ex)
        {
            Toast.CreateErrorToast("获取排行榜数据失败");
            Debug.LogError("打开比赛房排行榜界面失败。");
            Debug.LogError(ex.StackTrace);
        }
    }
}
