/*
 * Reports an achievement to the platform's social service at full progress, 100, then logs whether
 * the report succeeded.
 */
using UnityEngine;

public class AchievementsController
{
    const double CompletedProgress = 100.0;

    public static void ReportAchievement(string achievementId)
    {
        Social.ReportProgress(achievementId, CompletedProgress, delegate(bool success)
        {
            Debug.Log("Achievement " + achievementId + " reported: " + success);
        });
    }
}
