/*
 * Two static classes hold the same two leaderboard ID strings as compile-time constants.
 */
using UnityEngine;
using EasyMobile;

public static class GPGSIds {
	public const string leaderboard_best_score__alpha_season_01 = "LEADERBOARD_ID_PLACEHOLDER_01";

	public const string leaderboard_best_score__alpha_season_02 = "LEADERBOARD_ID_PLACEHOLDER_02";

}
/// <summary>
/// Values match GPGSIds entry for entry; change both classes together.
/// </summary>
public static class EM_GPGSIds {
	public const string leaderboard_best_score__alpha_season_01="LEADERBOARD_ID_PLACEHOLDER_01";
	public const string leaderboard_best_score__alpha_season_02="LEADERBOARD_ID_PLACEHOLDER_02";
}
