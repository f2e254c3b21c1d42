/*
 * Request codes for trial actions, numbered in the 8000s rather than from zero.
 */
using UnityEngine;

public enum TrialsActionType
{
    AskForTrialsFreeNum = 8010,//试炼免费次数
    AskForIntoTrials = 8011,//进入试炼副本
}
