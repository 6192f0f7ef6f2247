// Stand-in for the portal SDK's Java side, com.pmangplus.unity3d.PPFacade (a sign-in service with
// achievements, leaderboards and in-app purchases; not rebuilt, and not reachable here).
// It answers as the service would for one logged-in member with no purchases, and keeps the
// member's achievements and leaderboard scores for the run: each answer is sent by name
// (did.../failedTo...) to the object named at initializePmangPlus ("PmangPlus", which holds
// PPAsyncHandler) in a later frame, with the JSON text PPAsyncHandler reads. Purchases answer
// cancelled unless a test set the next one paid (StoreBilling.AnswerNextPurchasePaid).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public sealed class PmangPlusFacade : AndroidJavaStandIn
{
	// The member the service logs in (a placeholder number, not an account).
	public const long MemberId = 1000001;

	// The member's achievements, as the service keeps them: empty at first, for the whole run.
	public static readonly List<int> Achievements = new List<int>();

	// The portal's pages the game opened (home, leaderboard, achievements), in order.
	public static readonly List<string> Opened = new List<string>();

	// The member's score on each leaderboard, the last one sent, as the service keeps it.
	public static readonly Dictionary<int, long> Scores = new Dictionary<int, long>();

	// The login time the service reports; null: the clock's now. A test may set it.
	public static DateTime? LoginTimeUtc;

	// The object the answers go to, named by the game at initializePmangPlus.
	static string receiver;

	public override object Call(string methodName, object[] args)
	{
		switch (methodName)
		{
			case "initializePmangPlus":
				receiver = (string)args[1];
				Debug.Log("PPFacade.initializePmangPlus: answers go to " + receiver);
				return true;
			case "autoLogin":
				Answer("didAutoLogIn", Profile());
				break;
			case "openLogin":
				Answer("didLogIn", Profile());
				break;
			case "myProfile":
				Answer("didRetrieveMyProfile", Profile());
				break;
			case "listAchievements":
				Answer("didRetrieveAchievementInfos", Json(new
				{
					achievementInfos = Achievements.Select(id => new { achievementId = id, achieved = 1 }).ToArray()
				}));
				break;
			case "updateMyAchievement":
			case "unlockMyAchievement":
				Achieve(methodName == "updateMyAchievement" ? "UpdateMyAchievement" : "UnlockMyAchievement", Convert.ToInt32(args[0]));
				break;
			case "updateMyScore":
				long score = Convert.ToInt64(args[0]);
				int leaderboard = Convert.ToInt32(args[1]);
				Scores[leaderboard] = score;
				Debug.Log("PPFacade.updateMyScore " + score + " on leaderboard " + leaderboard);
				Answer("didUpdateMyScore", Json(new { leaderboardId = leaderboard, score = score }));
				break;
			case "resetDevice":
				Answer("didResetDevice", "{}");
				break;
			case "openPurchaseProduct":
				int productId = Convert.ToInt32(args[0]);
				if (StoreBilling.Answer("Portal (MOP)", productId.ToString()))
					Answer("didOpenPurchaseProduct", Json(new { product = new { productId = productId, inapp_id = productId.ToString() } }));
				else
					Answer("failedToOpenPurchaseProduct", Error("RESULT_CANCELED", null));
				break;
			case "purchase":
				string inappId = (string)args[0];
				if (StoreBilling.Answer("Portal (Google checkout)", inappId))
					Answer("didPurchase", Json(new { purchase = new { transaction_id = StoreBilling.NewTransactionId(), store_inapp_id = inappId } }));
				else
					Answer("failedToPurchase", Error("RESULT_CANCELED", "20000"));
				break;
			case "finishPurchase":
				StoreBilling.Finished.Add((string)args[0]);
				Debug.Log("PPFacade.finishPurchase " + args[0]);
				break;
			case "openHome":
			case "openLeaderboard":
			case "openAchievement":
				Opened.Add(methodName);
				Debug.Log("PPFacade." + methodName + ": the portal's page opens");
				break;
			case "initializePurchase":
				Debug.Log("PPFacade.initializePurchase with " + string.Join(", ", (string[])args[0]));
				break;
			default:
				// displaySDKVersion, setArea, setPurchaseProperties, postToFacebook, postToTwitter...: nothing to answer here.
				Debug.Log("PPFacade." + methodName + ": logged only");
				break;
		}
		return null;
	}

	static void Achieve(string what, int id)
	{
		if (Achievements.Contains(id))
		{
			Answer("failedTo" + what, Json(new
			{
				achievement = id,
				error = new { Code = "request fail", UserInfo = new { result_msg = "API_ERR_REQ_DUP_ACHIEVEMENT" } }
			}));
			return;
		}
		Achievements.Add(id);
		Answer("did" + what, Json(new { achievement = id }));
	}

	// The member's profile: a member (anonymous 0), the login time in milliseconds since 1970.
	static string Profile()
	{
		DateTime login = LoginTimeUtc ?? DateTime.UtcNow;
		long milliseconds = (long)(login - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		return Json(new { profileInfo = new { memberId = MemberId, anonymous = 0, recent_login_dt = milliseconds } });
	}

	// A failed request as PPAsyncHandler reads it: error.Code "request fail", error.UserInfo.
	static string Error(string resultMessage, string resultCode)
	{
		object userInfo = resultCode == null
			? new { result_msg = resultMessage }
			: new { result_code = resultCode, result_msg = resultMessage };
		return Json(new { error = new { Code = "request fail", UserInfo = userInfo } });
	}

	static string Json(object value)
	{
		return JsonSerializer.Serialize(value);
	}

	static void Answer(string methodName, string json)
	{
		if (receiver == null) Debug.LogWarning("PPFacade." + methodName + ": initializePmangPlus was not called");
		else JavaMessages.Send(receiver, methodName, json);
	}
}
