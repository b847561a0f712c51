/*
 * Declares the delegate shape for reporting achievement progress: an ID, a progress value and a
 * success callback.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

using LoadAchievementsResult = GooglePlayGames.BasicApi.LoadAchievementsResult;
using ReportProgressCallback = GooglePlayGames.ReportProgress;


namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
                                          Action<bool> callback);
}
