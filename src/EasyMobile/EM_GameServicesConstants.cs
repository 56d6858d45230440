using UnityEngine;

namespace EasyMobile
{
	// Metadata identifiers contain leaderboard and achievement IDs.
	public static class EM_GameServicesConstants
	{
		//Leaderboard IDs
		public const string Leaderboard_BestScore = "BestScore";
	}
}
